/*
 * Lists event log entries. LogDataSource shares PageParams and forces the filterbill, eventname
 * and operation filters to empty strings. It then hands the query to LogDataSourceHelper, which
 * calls Web_QueryEventLogList with positional arguments sorted by "order by id desc", so the
 * newest ids come first.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using System.Collections.Generic;

namespace CarpaServer.Common
{
    [Serializable]
    public class LogDataSource : XWDbPagerDataSource
    {
        public LogDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Because queryParams is the page's hash, the three blanks below replace anything the
            // page posted under those keys.
            this.queryParams = pageParams;
            this.queryParams["filterbill"] = "";
            this.queryParams["eventname"] = "";
            this.queryParams["operation"] = "";

        }



        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LogDataSourceHelper helper = new LogDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class LogDataSourceHelper
    {
        private DbHelper dbHelper;
        public LogDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameters.
            // startdate, enddate, etypename and ip must be present in queryParams.
            return this.GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryEventLogList",
                queryParams["startdate"],
                queryParams["enddate"],
                queryParams["etypename"],
                queryParams["ip"],
                "order by id desc",
                queryParams["filterbill"],
                queryParams["eventname"],
                queryParams["operation"]));
        }

        /// <summary>
        /// Returns the table exactly as the procedure produced it.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {

            return dt;
        }

    }
}
