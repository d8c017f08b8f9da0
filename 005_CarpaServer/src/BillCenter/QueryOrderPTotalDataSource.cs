/*
 * Serves the 商品订货汇总统计 page: Initialize sets the title and a default date range from
 * CheckMonthProcDate to the current date, then places a QueryOrderPTotalDataSource built from the
 * page parameters in the context. When the grid queries, the data source passes its DbHelper to
 * QueryOrderPTotalDataSourceHelper, which binds the filters as procedure parameters and runs
 * FZOrderPtypeTotal. stockqty and Qty1 to Qty3 are summed for the summary row.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.BillCenter
{
    public class QueryOrderPTotalService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品订货汇总统计";
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["Enddate"] = AppUtils.GetCruDate();
            Context["QueryOrderPTotalDataSource"] = new QueryOrderPTotalDataSource(PageParams);
        }
    }
    [Serializable]
    [DelayQuery]
    public class QueryOrderPTotalDataSource : XWDbPagerDataSource
    {
        
        /// <summary>
        /// Stores the page parameters in queryParams so DoQuery can read them when the grid asks
        /// for data.
        /// </summary>
        public QueryOrderPTotalDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            QueryOrderPTotalDataSourceHelper helper = new QueryOrderPTotalDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("stockqty");
            items.Add("Qty1");
            items.Add("Qty2");
            items.Add("Qty3");
        }
    }
    public class QueryOrderPTotalDataSourceHelper
    {
        private DbHelper dbHelper;
        public QueryOrderPTotalDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Binds the product, unit, employee and stock filters plus the date range directly from
        /// queryParams, then executes the procedure on the same DbHelper.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("include", queryParams["IncludeB"]);
            // An empty ochildtypeid is sent as 全部; otherwise the ID itself is sent, not a display
            // name.
            dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildtypeid"].ToString());
           
            DataTable dt = dbHelper.ExecuteProcedure("FZOrderPtypeTotal");
            return dt;
        }
    }
}
