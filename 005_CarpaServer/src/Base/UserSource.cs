/*
 * Pages operators through the Web_GetOperator procedure, sending the caller's parameters plus a
 * blank filter, flag "1" and the current user as operatorId.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// UserSource 的摘要说明
    /// </summary>
    [Serializable]
    public class UserSource : XWDbPagerDataSource
    {
        public UserSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The keys set below replace any same-named caller values, while other keys such as
            // ugid reach the procedure as they were given.
            queryParams = pageParams;
            queryParams["filter"] = "";
            queryParams["flag"] = "1"; //1：表示组，2：表示查询
            queryParams["operatorId"] = UserInfo.UserID;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="dbHelper">数据库操作类型</param>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GetOperator", queryParams);
        }
    }
}
