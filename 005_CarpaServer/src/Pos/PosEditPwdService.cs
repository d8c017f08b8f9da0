/*
 * Backs the POS password change page. Initialize hands posid to the client and shows the
 * old-password field only to non-admins; Select reads the POS row, and UpdatePwd writes the new
 * PosPassword.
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
            // Admins do not see the old-password field; every other user does.
            Context["oldpwdVisible"] = !AppUtils.UserInfo.IsAdmin;

            // objData is set only when a posid was passed, so opening the page without one leaves
            // it unset.
            if (!string.IsNullOrEmpty(posid) && posid != "")
            {
                IHashObject obj = new HashObject();
                obj["posid"] = posid;
                Context["objData"] = obj;
            }
        }

        [WebMethod]
        public IHashObject Select(string posID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@posid", posID);
                return dbHelper.SelectFirstRow("SELECT * FROM CommonPosInfo WHERE PosID=@posid");
            }
        }

        [WebMethod]
        public bool UpdatePwd(string newPwd,string posID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@pwd", newPwd);
                dbHelper.AddParameter("@posid", posID);
                // Returns false when no CommonPosInfo row has the given PosID.
                int result = dbHelper.ExecuteNonQuerySQL("UPDATE CommonPosInfo SET PosPassword=@pwd WHERE PosID=@posid");
                return result > 0 ? true : false;
            }
        }
    }
}
