/*
 * Serves an income or expense detail query page. Initialize puts the date range, a title and a
 * pager data source into Context. When paged, the data source passes the stored page parameters to
 * InExpDetailHelper. The helper runs Web_IncExpDetailQuery and adds a running total to the rows
 * returned. A type of "income" selects income and any other value selects expenses.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Base;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

/// <summary>
///IncExpDetailBaseService 的摘要说明
/// </summary>
namespace CarpaServer.Account
{
    [NeedLogin]
    public class IncExpDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["InExpDetailDataSource"] = new InExpDetailDataSource(PageParams);
            Context["title"] = PageParams["type"].ToString() == "income" ? "收入" : "费用支出";
            IHashObject obj = new HashObject();
            Context["obj"] = obj;
        }
    }

    /// <summary>
    /// 收入、费用明细查询用
    /// </summary>
    [Serializable()]
    public class InExpDetailDataSource : XWDbPagerDataSource
    {
        public InExpDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Keeps the page parameters so DoQuery can read them on every page request.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            InExpDetailHelper helper = new InExpDetailHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers total as the column summed for the grid footer.
            items.Add("total");
        }
    }
    public class InExpDetailHelper
    {
        DbHelper dbHelper;

        public InExpDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable table = new DataTable();
            // Arguments are positional and must follow the procedure's parameter order; the first
            // is 0 for income and 1 for anything else, and the current user's id is always last.
            table = dbHelper.ExecuteProcedure("Web_IncExpDetailQuery", queryParams["type"].ToString() == "income" ? 0 : 1,
                queryParams["atypeid"], AppUtils.DateToStr(queryParams["startdate"]), AppUtils.DateToStr(queryParams["enddate"]),
                queryParams["btypeid"], queryParams["etypeid"], queryParams["stypeid"], UserInfo.UserID);
            return FormatData(table);
        }

        /// <summary>
        /// Writes the cumulative sum of total into jetotal in row order, so totals 100, -30, 50
        /// give 100, 70, 120; every row needs a numeric total and the table a jetotal column.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal temp = 0;
            foreach (DataRow row in table.Rows)
            {
                temp += Convert.ToDecimal(row["total"]);
                row["jetotal"] = temp;
            }
            return table;
        }
    }
}
