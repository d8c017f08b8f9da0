/*
 * Feeds a warning-page grid from FZGoodsWarn with the same user, branch and empty-string arguments
 * as WarnListPagerSource1; only the last argument differs, 1 here. Rows go back to the pager
 * unchanged.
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
    public class WarnListPagerSource2 : XWDbPagerDataSource
    {
        public WarnListPagerSource2(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZGoodsWarn", AppUtils.UserInfo.UserID, AppUtils.UserInfo.BranchID, "", 1);//零库存
            return dt;
        }
    }
}
