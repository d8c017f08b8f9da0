/*
 * Feeds the birthday-warning grid from FZWarnVipBirthDay with branch id, user id and warnday from
 * the page parameters, defaulting to 0 when absent. WarnListService.Initialize fills warnday from
 * the VipWarnDay setting before it builds this source.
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
    public class WarnListPagerSource8 : XWDbPagerDataSource
    {
        public WarnListPagerSource8(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZWarnVipBirthDay", AppUtils.UserInfo.BranchID, AppUtils.UserInfo.UserID, queryParams.GetValue<int>("warnday", 0));
            return dt;
        }
    }
}
