/*
 * Pager source that lists history records through the Gp_Web_DiyHistorybill procedure, using the
 * page parameters as its arguments.
 */
namespace CarpaServer.Test.DIYsys
{
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer;
    using System;
    using System.Data;

    [Serializable]
    public class DiyHistoryList : XWDbPagerDataSource
    {
        public DiyHistoryList(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // BillNumberId is copied to the lowercase billnumberid key the procedure takes.
            this.queryParams["billnumberid"] = pageParams.GetValue<string>("BillNumberId");
        }

        protected override DataTable DoQuery(DbHelper dbhelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Gp_Web_DiyHistorybill", this.queryParams);
        }
    }
}
