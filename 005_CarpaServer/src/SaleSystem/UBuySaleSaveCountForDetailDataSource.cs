/*
 * Pages the result of the FZBuySaleSaveCount procedure for one product, telling the
 * DressDbPagerDataSource base which columns carry product, color, size and quantity and which ones
 * to subtotal. The procedure runs only once the query parameters contain an _stat key; before that
 * an empty table is returned. Filter values arrive as strings, and those that mean no filter are
 * mapped to -1.
 */
using System;
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class UBuySaleSaveCountForDetailDataSource : DressDbPagerDataSource
    {
        public UBuySaleSaveCountForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
            // Color and size ids are read from the pctypeid and pstypeid columns, and befnum is
            // the quantity column.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "befnum";
            // Subtotals also cover the price columns, while AddSummaryItems lists only number,
            // total, cost and profit columns.
            NeedSubtotalFields.Add("befNum");
            NeedSubtotalFields.Add("befTotal");
            NeedSubtotalFields.Add("currBuyNum");
            NeedSubtotalFields.Add("currBuyTotal");
            NeedSubtotalFields.Add("currBuyPrice");
            NeedSubtotalFields.Add("admeasureNum");
            NeedSubtotalFields.Add("admeasureTotal");
            NeedSubtotalFields.Add("admeasurePrice");
            NeedSubtotalFields.Add("acceptNum");
            NeedSubtotalFields.Add("acceptTotal");
            NeedSubtotalFields.Add("currSaleNum");
            NeedSubtotalFields.Add("currSaleTotal");
            NeedSubtotalFields.Add("currSalePrice");
            NeedSubtotalFields.Add("currSaleCost");
            NeedSubtotalFields.Add("finalNum");
            NeedSubtotalFields.Add("finalTotal");
            NeedSubtotalFields.Add("finalPrice");
            NeedSubtotalFields.Add("Profit");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("befNum");
            items.Add("befTotal");
            items.Add("currBuyNum");
            items.Add("currBuyTotal");
            items.Add("admeasureNum");
            items.Add("admeasureTotal");
            items.Add("currSaleCost");
            items.Add("acceptNum");
            items.Add("acceptTotal");
            items.Add("currSaleNum");
            items.Add("currSaleTotal");
            items.Add("currSaleCost");
            items.Add("finalNum");
            items.Add("finalTotal");
            items.Add("Profit");
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Without _stat no parameters are added, the procedure is not called, and an empty
            // DataTable is returned.
            if (queryParams.ContainsKey("_stat"))
            {
                dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
                dbHelper.AddParameter("EndDate", queryParams["enddate"]);
                dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"]);
                dbHelper.AddParameter("BranchId", queryParams["branchid"]);
                dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
                // kFlag and DisplayFlag are the fixed characters K and D, not values from the
                // request.
                dbHelper.AddParameter("kFlag", 'K');
                dbHelper.AddParameter("DisplayFlag", 'D');
                // An empty size, color or attribute id becomes -1: psrec "" sends sizeID -1, while
                // psrec "8" is passed as is. ToString is called on each value, so psrec, pcrec and
                // otypeid1 to otypeid8 must all hold non-null values.
                dbHelper.AddParameter("sizeID", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
                dbHelper.AddParameter("ColorID", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
                dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
                // Attribute type ids use "0" instead of an empty string as their no-filter value:
                // otypeParentId2 "0" sends -1, and "7" is passed as is.
                dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
                dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
                dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
                dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
                dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
                dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
                // The procedure is called without positional arguments and relies on the named
                // parameters added above.
                System.Data.DataTable result = dbHelper.ExecuteProcedure("FZBuySaleSaveCount");
                return result;
            }
            else
            {
                return new System.Data.DataTable();
            }
        }
    }
}
