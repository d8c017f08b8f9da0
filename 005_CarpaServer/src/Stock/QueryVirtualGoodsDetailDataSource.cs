/*
 * Detail data source for an available-stock query by product, colour and size. The constructor
 * names the columns for product, colour, size and quantity, lists 13 columns that need subtotals,
 * and pairs four quantity columns with expand columns. DoQuery calls FZQueryVirtualGoodsDetail
 * only when the parameters contain _stat. Otherwise it returns an empty table, so nothing is
 * loaded until a request carries that key.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class QueryVirtualGoodsDetailDataSource : DressDbPagerDataSource
    {
        public QueryVirtualGoodsDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;

            // These settings tell the DressDbPagerDataSource base class which result columns hold
            // the product, colour and size ids and the quantity.
            this.FieldSettings.PtypeIdField = "ptypeid";
            this.FieldSettings.ColorIdField = "pctypeid";
            this.FieldSettings.SizeIdField = "pstypeid";
            this.FieldSettings.QtyField = "qty";

            NeedSubtotalFields.Add("Qty");
            NeedSubtotalFields.Add("DraftQtyIn");
            NeedSubtotalFields.Add("DraftQtyOut");
            NeedSubtotalFields.Add("DraftQtyAll");
            NeedSubtotalFields.Add("OrderQtybuy");
            NeedSubtotalFields.Add("OrderQtysale");
            NeedSubtotalFields.Add("OrderQtySendIn");
            NeedSubtotalFields.Add("OrderQtySendOut");
            NeedSubtotalFields.Add("OrderQtyJoinIn");
            NeedSubtotalFields.Add("OrderQtyJoinOut");
            NeedSubtotalFields.Add("OrderQtyAll");
            NeedSubtotalFields.Add("EnableQty");
            NeedSubtotalFields.Add("VirtualQty");

            // Each call pairs a quantity column with an expand column name, numbered 1 to 4 in
            // this order.
            this.AddQtyField("qty", "qtyExpand1");
            this.AddQtyField("virtualqty", "qtyExpand2");
            this.AddQtyField("orderqtyall", "qtyExpand3");
            this.AddQtyField("draftqtyall", "qtyExpand4");
        }

        /// <summary>
        /// This lists the same 13 columns as NeedSubtotalFields, in the same order.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("DraftQtyIn");
            items.Add("DraftQtyOut");
            items.Add("DraftQtyAll");
            items.Add("OrderQtybuy");
            items.Add("OrderQtysale");
            items.Add("OrderQtySendIn");
            items.Add("OrderQtySendOut");
            items.Add("OrderQtyJoinIn");
            items.Add("OrderQtyJoinOut");
            items.Add("OrderQtyAll");
            items.Add("EnableQty");
            items.Add("VirtualQty");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Only the presence of _stat is checked. Its value is never read.
            if (queryParams.ContainsKey("_stat"))
            {
                // Every key read in this branch must exist with a non-null value, since each is
                // converted with ToString. This includes otypeid1 to otypeid8, otypeParentId1 to
                // otypeParentId8, psrec and pcrec.
                dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
                dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());
                dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());
                // btypeid is always sent empty.
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"].ToString());
                dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
                // An empty attribute value is sent as -1. Any other value is sent as the original
                // object, not its string form. Example: "" gives -1, and "12" gives "12".
                dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
                // For parent ids, only the text "0" maps to -1. An empty string is passed through
                // as "" rather than becoming -1.
                dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
                dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
                dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
                dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
                dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
                dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
                // The size id comes from psrec and the colour id from pcrec, both sent as text.
                dbHelper.AddParameter("Sizeid", queryParams["psrec"].ToString());
                dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString());
                // Querytype is always the string "0" and type is always the integer 0.
                dbHelper.AddParameter("Querytype", "0");
                dbHelper.AddParameter("type", 0);
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

                DataTable table = dbHelper.ExecuteProcedure("FZQueryVirtualGoodsDetail");

                return table;
            }

            // The empty table has no columns and no rows.
            return new DataTable();
        }
    }

}
