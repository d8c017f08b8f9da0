/*
 * Paged data source for the goods purchase analysis detail page. The constructor names the result
 * columns the base class uses, marks quantity and amount pairs for subtotals, and registers four
 * quantity columns with expansion names. DoQuery runs only when the parameters contain _stat. It
 * rewrites blank or zero entries into defaults inside queryParams itself, then passes them to
 * FZBuyFenxiListCS. Without _stat it returns an empty table.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class StockAnalyseForGoodsDetailDataSource : DressDbPagerDataSource
    {
        public StockAnalyseForGoodsDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            // pageParams is an interface reference, so the defaults written in DoQuery change this
            // same parameter object.
            queryParams = pageParams;
            // These strings must name columns that FZBuyFenxiListCS returns for the PtypeIdField,
            // ColorIdField, SizeIdField and QtyField roles.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";
            // The subtotal fields are the same eight columns that AddSummaryItems lists for the
            // grand totals.
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("Total");
            NeedSubtotalFields.Add("Bqty");
            NeedSubtotalFields.Add("bTotal");
            NeedSubtotalFields.Add("Tqty");
            NeedSubtotalFields.Add("tTotal");
            NeedSubtotalFields.Add("Sqty");
            NeedSubtotalFields.Add("STotal");
            AddQtyField("qty", "qtyExpand1");
            AddQtyField("bqty", "qtyExpand2");
            AddQtyField("tqty", "qtyExpand3");
            AddQtyField("sqty", "qtyExpand4");
        }

        // 附加总计
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("Bqty");
            items.Add("bTotal");
            items.Add("Tqty");
            items.Add("tTotal");
            items.Add("Sqty");
            items.Add("STotal");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // _stat gates the query. Until it is present, no procedure runs and the page gets an
            // empty DataTable with no columns.
            if (queryParams.ContainsKey("_stat"))
            {
                // An empty ptypeid becomes "00000", and the change stays in queryParams for later
                // queries.
                if (queryParams["ptypeid"].ToString() == "")
                {
                    queryParams["ptypeid"] = "00000";
                }
                // PriceMode is overwritten with an empty string, whatever the page sent.
                queryParams["PriceMode"] = "";
                // A blank otypeid value becomes -1, and an otypeParentId of "0" becomes -1. Any
                // other value passes through unchanged. For example, otypeid1 "" gives attrib1 -1,
                // and otypeid1 "12" gives attrib1 "12". A null entry makes ToString throw.
                queryParams["attrib1"] = (queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
                queryParams["attrib2"] = (queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
                queryParams["attrib3"] = (queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
                queryParams["attrib4"] = (queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
                queryParams["Assist1TypeID"] = (queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
                queryParams["Assist2TypeID"] = (queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
                queryParams["Assist3TypeID"] = (queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
                queryParams["Assist4TypeID"] = (queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);

                // A blank pcrec or psrec becomes 0; they are sent below as colorid and Sizeid.
                queryParams["pcrec"] = (queryParams["pcrec"].ToString() == "" ? 0 : queryParams["pcrec"]);
                queryParams["psrec"] = (queryParams["psrec"].ToString() == "" ? 0 : queryParams["psrec"]);

                // These parameter names are bound to FZBuyFenxiListCS, so renaming one here
                // changes what the procedure receives.
                dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
                dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
                dbHelper.AddParameter("szStartDate", queryParams["StartDate"]);
                dbHelper.AddParameter("szEndDate", queryParams["Enddate"]);
                dbHelper.AddParameter("ifstop", queryParams["DisplayStoped"]);
                dbHelper.AddParameter("priceMode", queryParams["PriceMode"]);
                dbHelper.AddParameter("szKtypeid", queryParams["ktypeid"]);
                dbHelper.AddParameter("attrib1", queryParams["attrib1"]);
                dbHelper.AddParameter("attrib2", queryParams["attrib2"]);
                dbHelper.AddParameter("attrib3", queryParams["attrib3"]);
                dbHelper.AddParameter("attrib4", queryParams["attrib4"]);
                dbHelper.AddParameter("Assist1TypeID", queryParams["Assist1TypeID"]);
                dbHelper.AddParameter("Assist2TypeID", queryParams["Assist2TypeID"]);
                dbHelper.AddParameter("Assist3TypeID", queryParams["Assist3TypeID"]);
                dbHelper.AddParameter("Assist4TypeID", queryParams["Assist4TypeID"]);

                dbHelper.AddParameter("colorid", queryParams["pcrec"]);
                dbHelper.AddParameter("Sizeid", queryParams["psrec"]);
                dbHelper.AddParameter("szBranchId", queryParams["ctypeid"]);
                // OperatorId comes from AppUtils.UserInfo rather than from queryParams.
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
                dbHelper.AddParameter("OpId3", queryParams["Opid3"]);

                DataTable objTable = dbHelper.ExecuteProcedure("FZBuyFenxiListCS");
                return objTable;
            }
            return new DataTable();

        }
    }
}
