/*
 * Feeds a warning grid from FZGoodsBreakAlarm with the user id and fixed positional flags. The
 * only value taken from the page is groupid, so the grid changes only through that page parameter.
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
    public class WarnListPagerSource7 : XWDbPagerDataSource
    {
        public WarnListPagerSource7(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZGoodsBreakAlarm", AppUtils.UserInfo.UserID, "", 0, 0, -1, 0, queryParams["groupid"], 0, 0);//零库存
            return dt;
        }
    }
}
