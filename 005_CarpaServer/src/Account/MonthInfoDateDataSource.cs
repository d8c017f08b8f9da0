/*
 * Lists the rows of the monthproc table, ordered by period, for the history page. The data source
 * passes its helper's DbHelper through, and the helper runs a fixed SQL statement with no filter.
 * GetResultDataTable hands the table back unchanged. Unlike the other account sources this one
 * derives from DbPagerDataSource and has no DelayQuery attribute.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [Serializable]
    public class MonthInfoDateDataSource : DbPagerDataSource
    {
        public MonthInfoDateDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            MonthInfoDateDataSourceHelper helper = new MonthInfoDateDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }
    public class MonthInfoDateDataSourceHelper
    {
        private DbHelper dbHelper;
        public MonthInfoDateDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// queryParams takes no part in the SQL.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            return this.GetResultDataTable(dbHelper.ExecuteSQL("select *  from monthproc a order by period"));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
