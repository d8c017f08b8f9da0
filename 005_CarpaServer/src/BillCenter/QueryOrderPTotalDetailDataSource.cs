/*
 * Serves the detail drill-down of the order summary. Initialize hands the page the assist type
 * list and the raw page parameters, and builds a QueryOrderPTotalDetailDataSource from those same
 * parameters. The data source, a DressDbPagerDataSource, is told which columns hold product,
 * color, size and quantity and which columns get subtotals. Its DoQuery runs
 * FZOrderPtypeTotalDetail only when the parameters carry _stat, and otherwise returns an empty
 * table without touching the database.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
namespace CarpaServer.BillCenter
{
    public class QueryOrderPTotalDetailService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品订货汇总统计--明细";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The whole parameter object is exposed as obj, so the page can read back the filters
            // it was opened with.
            Context["obj"] = PageParams;
            Context["QueryOrderPTotalDetailDataSource"] = new QueryOrderPTotalDetailDataSource(PageParams);
        }
    }
    [Serializable]
    [DelayQuery]
    public class QueryOrderPTotalDetailDataSource : DressDbPagerDataSource
    {


        public QueryOrderPTotalDetailDataSource(IHashObject pageParams) : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
            // Tells the base class which result columns carry the product, color and size IDs and
            // which column holds the quantity.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "stockqty";
            // Subtotal rows sum these five columns; CostTotal is summed only in the summary row
            // below, not in subtotals.
            NeedSubtotalFields.Add("stockqty");
            NeedSubtotalFields.Add("qty1");
            NeedSubtotalFields.Add("qty2");
            NeedSubtotalFields.Add("qty3");
            NeedSubtotalFields.Add("total");
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("stockqty");
            items.Add("Qty1");
            items.Add("Qty2");
            items.Add("Qty3");
            items.Add("CostTotal");
            items.Add("Total");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Without the _stat key no query runs and an empty DataTable with no columns is
            // returned.
            if (queryParams.ContainsKey("_stat"))
            {
                dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());
                dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
                dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
                dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());
                dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
                dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
                dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
                dbHelper.AddParameter("include", queryParams["IncludeB"]);
                // An empty otypeidN means no attribute filter and is sent as -1; any other value
                // is passed as the original object, e.g. otypeid1 "12" goes through unchanged
                // while "" becomes -1.
                dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

                // For the parent assist type IDs the no-selection marker is "0", not the empty
                // string, and it is likewise mapped to -1.
                dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
                dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
                dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
                dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
                dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
                dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);

                // psrec and pcrec are passed as the size and color filters.
                dbHelper.AddParameter("Sizeid", queryParams["psrec"].ToString());
                dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString());
                dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildtypeid"].ToString());

                DataTable dt = dbHelper.ExecuteProcedure("FZOrderPtypeTotalDetail");

                // Null values in stockqty and CostTotal read as "" through ToString and are
                // replaced with 0, so these columns carry numbers rather than DBNull.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["stockqty"].ToString() == "") dr["stockqty"] = 0;
                    if (dr["CostTotal"].ToString() == "") dr["CostTotal"] = 0;
                }
                return dt;
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
