/*
 * Serves the internal receivables history list. The data source stamps the current user as
 * OperatorId into the page parameters. It then hands all of them to Web_QueryHistoryInnerArList on
 * every query and totals the "total" column.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
    /// <summary>
    /// 内部往来历史统计
    /// </summary>
    [NeedLogin]
    public class InnerArHistoryQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["InnerArHistoryQueryListDataSource"] = new InnerArHistoryQueryListDataSource(PageParams);

        }
    }

    [Serializable]
    public class InnerArHistoryQueryListDataSource: XWDbPagerDataSource
    {
        public InnerArHistoryQueryListDataSource(IHashObject pageParams): base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Writes into the same parameter object that was passed in, so the caller's PageParams
            // also gain OperatorId.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The stored procedure runs through AppUtilsFunction, not through the dbHelper passed
            // to this method.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryHistoryInnerArList", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }
}
