/*
 * Pager data source that keeps the page parameters as its query parameters and hands each query to
 * SelectAdvantageDataSourceHelper, using the DbHelper that the pager supplies.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Advantage
{
    [Serializable]
    public class SelectAdvantageDataSource : XWDbPagerDataSource
    {
        public SelectAdvantageDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SelectAdvantageDataSourceHelper helper = new SelectAdvantageDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
