/*
 * Backs the user-group page: Initialize loads the current user's groups, picks the first one and
 * loads its operators, and the web methods delete a group or move operators into or out of a group
 * by updating loginuser. Selected operators arrive as a list of HashObjects carrying etypeid, and
 * each one becomes its own numbered SQL parameter. Adding operators also copies the group's lim
 * onto them and clears the Limit cache.
 */
using System;
using System.Data;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
namespace CarpaServer.Base
{
    /// <summary>
    /// GroupMgr 的摘要说明
    /// </summary>
    [NeedLogin()]
    public class UserGroupListService : PageService
    {
        #region 初始化方法
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            GroupSource groupSource = new GroupSource(PageParams);
            Context["GroupSource"] = groupSource;
            // With no groups ugid becomes "-1"; otherwise the first row's ugid is used, so the
            // operator grid starts on the first listed group.
            string ugid = (groupSource.QueryData.Rows.Count == 0) ? "-1" : groupSource.QueryData.Rows[0]["ugid"].ToString();
            // Written before UserSource is built, because UserSource keeps this same parameter
            // object and sends it to its procedure.
            PageParams["ugid"] = ugid;
            Context["UserSource"] = new UserSource(PageParams);
        }
        #endregion

        /// <summary>
        /// 删除组
        /// </summary>
        /// <param name="id">组id</param>
        /// <returns>int</returns>
        [WebMethod()]
        public int deleteGroup(string id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ugid", id);
                // The procedure's return value is handed back to the caller unchanged.
                return dbHelper.ExecuteReturnValueProcedure("GP_DeleteUserGroup");
            }
        }
        /// <summary>
        /// 添加操作员到组
        /// </summary>
        /// <param name="id">组id</param>
        /// <param name="list">选中的操作员</param>
        /// <returns>int</returns>
        [WebMethod()]
        public int addOperator(string id, System.Collections.IList list)
        {
            // Returns -1 for an empty selection, 1 when at least one operator row was updated, and
            // 2 when none matched.
            if (list.Count == 0)
            {
                return -1;
            }
            else
            {
                System.Text.StringBuilder sb = new StringBuilder("(");
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject v = list[i] as HashObject;
                    sb.Append("@etypeid").Append(i).Append(",");
                }
                // For two operators the builder holds "(@etypeid0,@etypeid1," and the final comma
                // becomes ")"; the list is non-empty here, so that trailing comma always exists.
                sb.Replace(",", ")", sb.Length - 1, 1);

                // The subquery copies the target group's lim onto each moved operator along with
                // the new group id.
                string sql = string.Format("UPDATE loginuser SET belongToGroup=@ugid,lim=(SELECT lim FROM UserGroup WHERE UGId=@ugid) WHERE etypeid IN {0}",
                                            sb.ToString());

                DbHelper db = AppUtils.CreateDbHelper();
                try
                {
                    for (int i = 0; i < list.Count; i++)
                        db.AddParameter("@etypeid" + i, (list[i] as HashObject).GetValue<string>("etypeid"));
                    db.AddParameter("@ugid", id);
                    int result = db.ExecuteNonQuerySQL(sql);
                    if (result > 0)
                    {
                        // The cache is cleared only after rows really changed, since those
                        // operators now carry a new lim.
                        Limit.InvalidateCache();
                        return 1;
                    }
                    else
                        return 2;
                }
                finally
                {
                    // Dispose sits in finally so the DbHelper is released even when the update
                    // throws.
                    if (db !=null)
                        db.Dispose();
                }
            }
        }
        /// <summary>
        /// 移除操作员
        /// </summary>
        /// <param name="list">被移除的操作员id集合</param>
        /// <returns>bool</returns>
        [WebMethod()]
        public bool deleteOperator(System.Collections.IList list)
        {
            // Returns false for an empty selection or when no operator row matched; operators are
            // detached by setting belongToGroup to 0.
            if (list.Count == 0)
            {
                return false;
            }
            else
            {
                System.Text.StringBuilder sb = new StringBuilder("(");
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject v = list[i] as HashObject;
                    sb.Append("@etypeid").Append(i).Append(",");
                }
                sb.Replace(",", ")", sb.Length - 1, 1);

                string sql = string.Format("UPDATE loginuser SET belongToGroup=0 WHERE etypeid IN {0}", sb.ToString());

                DbHelper db = AppUtils.CreateDbHelper();
                try
                {
                    for (int i = 0; i < list.Count; i++)
                        db.AddParameter("@etypeid" + i, (list[i] as HashObject).GetValue<string>("etypeid"));
                    int result = db.ExecuteNonQuerySQL(sql);
                    if (result > 0)
                        return true;
                    else
                        return false;
                }
                finally
                {
                    if (db != null)
                        db.Dispose();
                }
            }
        }
    }
}
