/*
 * Builds the goods stock detail grid. DoQuery returns an empty table until the page sends "_stat";
 * it then turns the filter parameters into stored-procedure arguments and picks one of four
 * procedures using the Showzero and ishistory flags. DoAfterLoad adds a KCBL column that gives
 * each row's share of the total Csqty as a percentage. The constructor tells the base class which
 * columns hold product, colour, size and quantity, and AddSummaryItems names the footer totals.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// GoodsStockDetailDataSource 的摘要说明
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GoodsStockDetailDataSource : DressDbPagerDataSource
    {
        public GoodsStockDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "Csqty";

            NeedSubtotalFields.Add("Csqty");

            NeedSubtotalFields.Add("Total");
            NeedSubtotalFields.Add("RetailTotal");
            NeedSubtotalFields.Add("PriceTotal");
            AddPriceField("avgtotalt", "total");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Csqty");
            items.Add("Total");
            items.Add("PriceTotal");
            items.Add("RetailTotal");
            items.Add("unit2qty");
        }

        /// <summary>
        /// Works on the table returned by base.DoAfterLoad. Rows for which IsTotalRow is true are
        /// left out of both passes, so their KCBL stays empty.
        /// </summary>
        protected override DataTable DoAfterLoad(DataTable table)
        {
            DataTable resutTable = base.DoAfterLoad(table);
            decimal Sumqty = 0;
            resutTable.Columns.Add("KCBL", typeof(decimal));

            foreach (DataRow row in resutTable.Rows)
            {
                // An empty Csqty is set to 0 before the total-row check, so the later
                // Convert.ToDecimal calls never see a blank value.
                if (row["Csqty"].ToString() == "") row["Csqty"] = 0;
                if (DressDbPagerDataSourceBase.IsTotalRow(row)) continue;
                Sumqty += Convert.ToDecimal(row["Csqty"]);
            }

            foreach (DataRow row in resutTable.Rows)
            {
                if (DressDbPagerDataSourceBase.IsTotalRow(row)) continue;

                // Two passes are needed because each share needs the full sum first. For example,
                // Csqty values of 30 and 70 give a Sumqty of 100 and KCBL values of 30 and 70. A
                // zero sum gives 0 instead of dividing by zero.
                row["KCBL"] = Sumqty == 0 ? 0 : (Convert.ToDecimal(row["Csqty"]) / Sumqty * 100);
            }

            return resutTable;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Order is always 0 and goes to the procedure as the Order argument.
            int Order = 0;
            // Without "_stat" no procedure runs, so the grid stays empty until the page sends it.
            if (!queryParams.ContainsKey("_stat"))
            {
                return new DataTable();
            }

            string ptypeid = queryParams["ptypeid"].ToString() == "" ? "00000" : queryParams["ptypeid"].ToString();
            // ContainStop must be present as a bool. It sets the stop argument to 0 when stopped
            // goods are included and to 1 otherwise.
            bool containStop = (bool)queryParams["ContainStop"];

            // An empty ptypeid is sent as "00000".
            dbHelper.AddParameter("szPtypeID", queryParams["ptypeid"].ToString() == "" ? "00000" : queryParams["ptypeid"].ToString());
            //准备其它参数
            dbHelper.AddParameter("SzBranchID", queryParams["ctypeid"]);
            dbHelper.AddParameter("szKtypeID", queryParams["ktypeid"]);
            // Empty colour, size and attribute ids are sent as -1, so the procedure never receives
            // a blank.
            dbHelper.AddParameter("ColorID", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
            dbHelper.AddParameter("sizeID", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("Main", 1);
            dbHelper.AddParameter("Join", 0);
            dbHelper.AddParameter("Substitute", 1);
            dbHelper.AddParameter("Commission", 1);
            dbHelper.AddParameter("Order", Order);
            dbHelper.AddParameter("PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

            // For the parent ids the no-filter value is "0" rather than an empty string, and it is
            // also mapped to -1.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);

            dbHelper.AddParameter("stop", containStop ? 0 : 1);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable table = null;


            //是否显示零库存明细
            if ((bool)queryParams["Showzero"])
            {
                if (queryParams.GetValue<string>("ishistory", "") == "1")
                {
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    table = dbHelper.ExecuteProcedure("FzDispGoodsStockDetailDispZeroHis");
                }
                else
                {
                    table = dbHelper.ExecuteProcedure("FzDispGoodsStockDetailDispZero");
                }
            }
            else
            {
                if (queryParams.GetValue<string>("ishistory", "") == "1")
                {
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    table = dbHelper.ExecuteProcedure("FzDispGoodsStockDetailHis");
                }
                else
                {
                    table = dbHelper.ExecuteProcedure("FzDispGoodsStockDetail");
                }
            }

            // When stopped goods are excluded, rows with Stop = 1 are also filtered out of the
            // result through a DataView copy, on top of the stop argument.
            if (!containStop)
            {
                DataView vw = table.DefaultView;
                vw.RowFilter = "Stop <> 1";
                table = vw.ToTable();
            }
            return table;
        }
    }
}
