/*
 * Lists the active login users within the current operator's power range for the MAC binding page,
 * ordered by user code.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// UserMacDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class UserMacDataSource : XWDbPagerDataSource
    {
        public UserMacDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = AppUtils.UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Only users returned by FN_GetPowerRangeEList for the current user appear. Rows with
            // stop set, with ETypeId '00000', or with ispos set are left out.
            dbHelper.AddParameter("@CurUserId", AppUtils.UserInfo.UserID);
            DataTable pagerTable = dbHelper.ExecuteSQL("SELECT L.*,E.UserCode,E.FullName FROM LoginUser L,dbo.FN_GetPowerRangeEList(@CurUserId, '')  E WHERE e.stop=0 and L.etypeid = E.typeId AND L.ETypeId <> '00000' " +
            "and l.ispos=0 ORDER BY E.UserCode");
            return pagerTable;
        }
    }
}
