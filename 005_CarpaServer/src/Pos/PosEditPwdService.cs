/*
 * Backs a page that changes a till's password stored in CommonPosInfo. Initialize passes the posid
 * page parameter to the page as objData and sets whether the old-password field shows. UpdatePwd
 * first calls Select to check the old password, then writes the new one.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Pos
{
    public class PosEditPwdService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string posid = PageParams.GetValue<string>("posid", "");
            // False for the administrator, which matches Select skipping the old-password check
            // for him.
            Context["oldpwdVisible"] = !AppUtils.UserInfo.IsAdmin;

            if (!string.IsNullOrEmpty(posid) && posid != "")
            {
                IHashObject obj = new HashObject();
                obj["posid"] = posid;
                Context["objData"] = obj;
            }
        }

        /// <summary>
        /// Whether oldPwd is the till's stored password; the administrator needs none, as the page
        /// hides the field from him.
        /// </summary>
        [WebMethod]
        public bool Select(string posID, string oldPwd)
        {
            if (AppUtils.UserInfo.IsAdmin) return true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@posid", posID);
                IHashObject row = dbHelper.SelectFirstRow("SELECT * FROM CommonPosInfo WHERE PosID=@posid");
                // No matching row gives false, and a missing pospassword value compares as an
                // empty string.
                return row != null && row.GetValue<string>("pospassword", "") == oldPwd;
            }
        }

        [WebMethod]
        public bool UpdatePwd(string newPwd,string posID,string oldPwd)
        {
            // A wrong old password returns false before anything is written.
            if (!Select(posID, oldPwd)) return false;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@pwd", newPwd);
                dbHelper.AddParameter("@posid", posID);
                int result = dbHelper.ExecuteNonQuerySQL("UPDATE CommonPosInfo SET PosPassword=@pwd WHERE PosID=@posid");
                // Zero affected rows, for example an unknown posID, gives false.
                return result > 0 ? true : false;
            }
        }
    }
}
