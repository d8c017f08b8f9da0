/*
 * Feeds a warning-page grid from FZGoodsWarn, called with the user id, the branch id, an empty
 * string and 0. WarnListPagerSource2 makes the same call with 1 as the last argument.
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
    public class WarnListPagerSource1 : XWDbPagerDataSource
    {
        public WarnListPagerSource1(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZGoodsWarn", AppUtils.UserInfo.UserID, AppUtils.UserInfo.BranchID, "", 0);//库存上下限
            return dt;
        }
    }
}
