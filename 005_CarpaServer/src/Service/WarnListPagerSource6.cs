/*
 * Feeds a warning grid from FZWarnVchArtotal, passing the user id, 0, today's server date as
 * yyyy-MM-dd and three empty strings in that positional order. The table is returned as the
 * procedure produced it.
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
    public class WarnListPagerSource6 : XWDbPagerDataSource
    {
        public WarnListPagerSource6(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZWarnVchArtotal", AppUtils.UserInfo.UserID, 0, DateTime.Today.ToString("yyyy-MM-dd"), "", "", "");//ZL转销售限价
            return dt;
        }
    }
}
