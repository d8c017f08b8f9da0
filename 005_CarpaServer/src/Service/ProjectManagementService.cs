/*
 * Serves the project (方案) management page and its list. Initialize puts the user's add, modify,
 * delete and set-default rights into Context along with a data source. The data source lists the
 * ProjInfo rows whose branch ID starts with the user's branch prefix. DeleteInfo removes a
 * project's header and detail rows. SetMasterProject makes one project the only one flagged as
 * current.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services.Protocols;

namespace CarpaServer.Service
{
    /// <summary>
    /// Description: 项目管理
    /// </summary>

    public class ProjectManagementService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PrivilegeManage();
            Context["infos"] = new ProjectManagementDataSource(PageParams);
        }

        /// <summary>
        /// 权限
        /// </summary>
        private void PrivilegeManage()
        {
            Context["enableAdd"] = UserLimit.FAGL_XZ;
            Context["enableModify"] = UserLimit.FAGL_XG;
            Context["enableDel"] = UserLimit.FAGL_SC;
            Context["enableSetDefault"] = UserLimit.FAGL_SZMRFA;
        }

        #region 删除 脚本
        [WebMethod()]
        public void DeleteInfo(string projID)
        {
            // The delete right is checked before any SQL runs. CheckError receives the error text
            // to use when the right is missing.
            AppUtils.CheckError(!UserLimit.FAGL_SC, "您没有方案管理的删除权限！");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql = @"delete from dbo.ProjInfo where projid = @projid";
                db.AddParameter("@projid", projID);
                db.ExecuteNonQuerySQL(sql);

                // Details are deleted after the header, on the same helper, under a parameter name
                // of their own.
                string sqlDetail = @"delete from dbo.ProjDetails where ProjID = @detailprojid";
                db.AddParameter("@detailprojid", projID);
                db.ExecuteNonQuerySQL(sqlDetail);
            }
        }
        #endregion

        #region 设置当前项目 脚本
        [WebMethod()]
        public bool SetMasterProject(string projID)
        {
            // Without the set-default right the call returns false and changes nothing.
            if (!UserLimit.FAGL_SZMRFA)
                return false;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.BeginTransaction();
                try
                {
                    // Every project's flag is cleared first, so that after commit at most one
                    // project has flag = 1.
                    string set0 = string.Format(@" update projInfo set flag=0 ");
                    string set1 = @"update projInfo set flag=1 where projID=@projid";
                    db.ExecuteNonQuerySQL(set0);
                    db.AddParameter("@projid", projID);
                    int rt = db.ExecuteNonQuerySQL(set1);

                    // The change is kept only if exactly one row took flag = 1. An unknown projID
                    // updates zero rows, and the rollback then restores the flags cleared above.
                    if (rt == 1)
                    {
                        db.CommitTransaction();
                        return true;
                    }
                    db.RollbackTransaction();
                    return false;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }
        #endregion

    }

    [Serializable()]
    public class ProjectManagementDataSource : XWDbPagerDataSource
    {
        public ProjectManagementDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Operators where IsJmOperator is false are matched on the first five characters of
            // their branch ID. "0000100002" gives prefix "00001", so every branch under it is
            // listed. IsJmOperator users match on their full ID.
            string curbranch = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : AppUtils.UserInfo.BranchID.Substring(0, 5);
            string strSql = "select ProjName,ProjDesc,ProjID,Flag from dbo.ProjInfo where Branchid like @branchid + '%'";
            dbHelper.AddParameter("@branchid", curbranch ?? string.Empty);
            DataTable dtbl = dbHelper.ExecuteSQL(strSql);
            return dtbl;
        }
    }

}
