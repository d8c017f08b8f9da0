/*
 * Serves a list page of receivable and payable totals for the btypeid passed in. Initialize copies
 * btypeid and Filter into the page context and hands the same parameters to
 * ShouldPorRListDataSource, which the pager framework queries. Its DoQuery delegates to
 * ShouldPorRListDataSourceHelper, which runs the FZDISPArAp procedure and narrows the rows by the
 * Filter code. The grid sums the Artotal and Aptotal columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 应收应付金额预结列表
    /// </summary>
    public class ShouldPorRListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "应收应付--列表";
            Context["btypeid"] = PageParams["btypeid"].ToString();
            Context["Filter"] = PageParams["Filter"].ToString();
            // The data source keeps the whole parameter object, so the Filter used by the query is
            // the one present when the page opened.
            Context["ShouldPorRListDataSource"] = new ShouldPorRListDataSource(PageParams);
        }
    }

    [Serializable]
    public class ShouldPorRListDataSource : XWDbPagerDataSource
    {
        public ShouldPorRListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is kept for DoQuery, which the base pager calls later with its own
            // DbHelper.
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ShouldPorRListDataSourceHelper helper = new ShouldPorRListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Artotal");
            items.Add("Aptotal");
        }
    }
    public class ShouldPorRListDataSourceHelper
    {
        private DbHelper dbHelper;
        public ShouldPorRListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        /// <summary>
        /// Runs the procedure with btypeid only, then keeps rows by Filter code: "1" keeps rows
        /// where both totals are non-zero, "2" receivable only, "3" payable only, and "4" either
        /// total non-zero. Any other value returns the procedure's table unfiltered. Example: a row
        /// with Artotal 500 and APtotal 0 survives filters 2 and 4 only.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt = dbHelper.ExecuteProcedure("FZDISPArAp", new object[] { queryParams["btypeid"] });
            var type = queryParams["Filter"].ToString();
            switch (type)
            {
                case "1":
                    dt.DefaultView.RowFilter = " (Artotal<>0 and APtotal<>0) ";
                    // ToTable copies only the rows visible through the filtered view into a new
                    // table, so the caller gets just the matching rows rather than the full table
                    // with a filter on its view.
                    dt = dt.DefaultView.ToTable();
                    break;
                case "2":
                    dt.DefaultView.RowFilter = " (Artotal<>0 and APtotal=0) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                case "3":
                    dt.DefaultView.RowFilter = " (APtotal<>0 and Artotal=0) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                case "4":
                    dt.DefaultView.RowFilter = " (APtotal<>0 or Artotal<>0) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                default:
                    break;
            }
            return dt;
        }
    }
}
