/*
 * Paged data source for the change bill list. It keeps the page parameters and, when the base runs
 * the query, passes them to QueryChangeBillListDataHelper together with the DbHelper the base
 * supplies.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.vch
{
    [Serializable]
    [DelayQuery]
    public class QueryChangeBillListDataSource : XWDbPagerDataSource
    {
        public QueryChangeBillListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryChangeBillListDataHelper helper = new QueryChangeBillListDataHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
