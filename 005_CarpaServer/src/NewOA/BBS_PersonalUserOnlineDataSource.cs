/*
 * Pager data source for the online-user list. Its query hands off to a helper that reads the
 * online-user table, then adds an onlinetimes column holding the whole minutes since each row's
 * logintime. It keeps the row count for callers.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.NewOA
{
    [Serializable]
    public class BBS_PersonalUserOnlineDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// Set only by DoQuery, to the number of rows returned; it stays 0 until a query runs.
        /// </summary>
        private int userOnlimeCount;

        public int UserOnlimeCount
        {
            get { return userOnlimeCount; }
            set { userOnlimeCount = value; }
        }
        
        public BBS_PersonalUserOnlineDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            BBS_PersonalUserOnlineDataSourceHelper helper = new BBS_PersonalUserOnlineDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryParams);
            // The column is created without a type, which in ADO.NET means string, so the minute
            // counts are stored as text.
            dt.Columns.Add(new DataColumn("onlinetimes"));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // TotalMinutes is the whole elapsed time in minutes. For example, 2 h 05 min
                // gives 125. A DBNull logintime makes Convert.ToDateTime throw.
                dt.Rows[i]["onlinetimes"] = (int)(DateTime.Now - Convert.ToDateTime(dt.Rows[i]["logintime"])).TotalMinutes;                               
            }
            userOnlimeCount = dt.Rows.Count;
            return dt;
        }
    }
}
