/*
 * Pages the current user's groups: the constructor fixes the query parameters once, and every
 * query runs the Web_GetUserGroup procedure with all of them.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// GroupSource 的摘要说明
    /// </summary>
    [Serializable]
    public class GroupSource : XWDbPagerDataSource
    {
        public GroupSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites any etypeid the caller put in the page parameters, so the group list is
            // always scoped to the logged-in user.
            queryParams["etypeid"] = UserInfo.UserID;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="dbHelper">数据库操作类型</param>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GetUserGroup", queryParams);
        }
    }
}
