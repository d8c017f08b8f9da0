/*
 * Feeds a warning grid from FWarnOrderAlarm, passing 0, today's date as yyyy-MM-dd and the user id
 * in that positional order. The date is read from the server clock on every query, so results roll
 * over at midnight.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [Serializable]
    [DelayQuery]
    public class WarnListPagerSource5 : XWDbPagerDataSource
    {
        public WarnListPagerSource5(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FWarnOrderAlarm", 0, DateTime.Today.ToString("yyyy-MM-dd"), AppUtils.UserInfo.UserID);//预约到期天数（预约单）
            return dt;
        }
    }
}
