/*
 * Lets a logged-in operator see and change which groups an operator belongs to. Initialize puts
 * two paged data sources into the page context, plus the current user's full name. Both sources
 * call the same stored procedure and pick their result set by a flag of 1 or 2. addUserGroup and
 * delUserGroup first check the operator-group right. Each takes a comma-separated list of group
 * ids, which the SQL splits with dbo.f_split and skips empty pieces.
 */
using System;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class UserGroupManageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UserGroupListDataSouce"] = new UserGroupListDataSouce(PageParams);
            Context["UserGroupManDetailDataSouce"] = new UserGroupManDetailDataSouce(PageParams);
            Context["sysCount"] = 5;
            Context["user"] = PageParams["fullname"].ToString();
        }

        /// <summary>
        /// 增加组分配信息
        /// </summary>
        /// <param name="ugidlist"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebMethod]
        public void addUserGroup(string ugidlist, string userId)
        {
            // As UserConfigBaseAction: the group button shows only with this right
            AppUtils.CheckError(!Limit.LIMIT_USERCONFIG_OPERATOR_USERGROUP, "您没有设置操作员分组权限的权限！");
            // For example, ugidlist "3,,7" with userId 12 inserts the rows (12,3) and (12,7), and
            // the empty middle piece is dropped. This statement does not remove repeated ids, so
            // each repeat is inserted again.
            string sql = @"insert into UserGroupManage(ETypeId,UgId) select @uid,a from dbo.f_split(@ugidlist,',') where isnull(a,'')<>''";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ugidlist", ugidlist);
                dbHelper.AddParameter("@uid", userId);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 删除组分配信息
        /// </summary>
        /// <param name="ugidlist"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebMethod]
        public void delUserGroup(string ugidlist, string userId)
        {
            // As UserConfigBaseAction: the group button shows only with this right
            AppUtils.CheckError(!Limit.LIMIT_USERCONFIG_OPERATOR_USERGROUP, "您没有设置操作员分组权限的权限！");
            // Only rows for this operator whose group id is in the list are removed, so an empty
            // or all-comma list deletes nothing.
            string sql = @"delete from UserGroupManage where etypeid = @uid and ugid in (select a from dbo.f_split(@ugidlist,',') where isnull(a,'')<>'')";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ugidlist", ugidlist);
                dbHelper.AddParameter("@uid", userId);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }

    /// <summary>
    /// 业务员在业务组数据源
    /// </summary>
    [Serializable]
    public class UserGroupListDataSouce : XWDbPagerDataSource
    {
        public UserGroupListDataSouce(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The procedure receives the page's etypeid as OperatorId.
            queryParams["OperatorId"] = queryParams["etypeid"];
            queryParams["flag"] = "1";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The flag is set again before each query because the other source shares this
            // parameter object and leaves the flag at 2.
            queryParams["flag"] = "1";
            return AppUtilsFunction.ExecuteProcedure("Web_QueryUserGroupManage", queryParams);
        }
    }

    /// <summary>
    /// 带有指定业务员在业务组权限数据源
    /// </summary>
    [Serializable]
    public class UserGroupManDetailDataSouce : XWDbPagerDataSource
    {
        public UserGroupManDetailDataSouce(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = queryParams["etypeid"];
            queryParams["flag"] = "2";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The flag is written again so this source's value is in place whatever the shared
            // object holds when the query runs.
            queryParams["flag"] = "2";
            return AppUtilsFunction.ExecuteProcedure("Web_QueryUserGroupManage", queryParams);
        }
    }
}
