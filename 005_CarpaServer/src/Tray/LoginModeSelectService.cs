/*
 * Reads and writes the login settings kept in the RWXsysadmin table of the master database. The
 * row is selected by TrayAppUtils.CruVersion. Initialize first calls AddLoginModeColumn, then puts
 * the login mode and the force-password-change flag into the page context. The two
 * UpdateMasterLoginModel overloads write loginMode alone, or loginMode and then forcemodifypwd.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Sql;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using System.Data;
namespace CarpaServer.Tray
{
    /// <summary>
    /// 登陆模式处理类
    /// </summary>
    [NeedLogin]
    public class LoginModeSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // This runs before GetMasterLoginModel reads the login mode.
            TrayAppUtils.AddLoginModeColumn();
            Context["dataInfo"] = GetMasterLoginModel();
            Context["check"] = GetForceModify();
        }

        /// <summary>
        /// 取用户登陆模式
        /// </summary>
        /// <returns>1:用户名和密码登陆；2：自动产生密码中间加验证码登陆。</returns>
        public IHashObject GetMasterLoginModel()
        {
            return TrayAppUtils.GetLoginMode();
        }
        /// <summary>
        /// 强制用户修改密码
        /// </summary>
        /// <returns>IsModify 1:强制;0:不强制.默认为0</returns>
        public int GetForceModify()
        {
            StringBuilder sb = new StringBuilder();
            // The USE prefix switches the batch to master, whatever database the helper connects
            // to, and the Version filter picks the current version's row.
            sb.Append("USE Master  ");
            sb.Append("SELECT forcemodifypwd FROM RWXsysadmin WHERE Version = @Ver ");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Ver", TrayAppUtils.CruVersion);
                DataRow row = dbHelper.ExecuteSingleRowSQL(sb.ToString());
                // A missing row gives 0, the non-forcing default named in the doc comment.
                return row == null ? 0 : (int)row[0];
            }
        }
        /// <summary>
        /// （托盘）更新用户登陆方式
        /// </summary>
        /// <param name="val">1:用户名和密码登陆；2：自动产生密码中间加验证码登陆。</param>
        [WebMethod]
        public void UpdateMasterLoginModel(int val)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" USE Master  ");
            sb.AppendLine(" Update RWXsysadmin SET loginMode=@val Where Version=@Ver");

            // This write goes through TrayAppUtils.CurrentConnectionString, while the
            // forcemodifypwd update uses AppUtils.CreateDbHelper. The two updates therefore share
            // no transaction, and a failure in the second leaves the first in place.
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                dbHelper.AddParameter("@val", val);
                dbHelper.AddParameter("@Ver", TrayAppUtils.CruVersion);
                // ExecuteScalerSQL runs the update; its result is discarded.
                dbHelper.ExecuteScalerSQL(sb.ToString());
            }
        }
        /// <summary>
        /// 更新【登陆模式】和【强制修改密码】
        /// </summary>
        /// <param name="val">登陆模式</param>
        /// <param name="force">强制修改密码</param>
        [WebMethod]
        public void UpdateMasterLoginModel(int val, int force)
        {
            UpdateMasterLoginModel(val);
            StringBuilder sb = new StringBuilder();
            sb.Append("USE Master  ");
            sb.Append("UPDATE RWXsysadmin SET forcemodifypwd = @force WHERE Version = @Ver ");
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@force", force);
                dbhelper.AddParameter("@Ver", TrayAppUtils.CruVersion);
                dbhelper.ExecuteNonQuerySQL(sb.ToString());
            }
        }
    }
}
