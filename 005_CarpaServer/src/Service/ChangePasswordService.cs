/*
 * Lets the signed-in user change their own password. It reads the stored value for the current
 * user's etypeid from loginuser, checks the supplied old password against it, and then writes the
 * new password, transformed the same way, back to that row.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    public class ChangePasswordService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [Galbenia.Web.Ajax.WebMethodAttribute]
        public bool ChangePassword(IHashObject data)
        {
            using (DbHelper dbhelper = CarpaServer.AppUtils.CreateDbHelper())
            {
                string etypeid = CarpaServer.AppUtils.UserInfo.UserID;

                string sSQLGetPwdList = " select [password] from loginuser where etypeid=@etypeid ";

                dbhelper.AddParameter("@etypeid", etypeid);

                IHashObject oRow = dbhelper.SelectFirstRow(sSQLGetPwdList);
                if (oRow != null)
                {

                    // The old password in data["password"] (empty when absent) goes through
                    // AppSecurity.GetMD5 twice before being compared, so the stored column must
                    // hold that doubled digest for the check to pass; the message means the old
                    // password is wrong.
                    AppUtils.CheckError(AppSecurity.GetMD5(AppSecurity.GetMD5(data.GetValue<string>("password", ""))) !=
                        oRow.GetValue<string>("password")
                        , "原密码错误，请检查");
                    string sSQL = " update LoginUser set password=@pwd, isEncrypt=1 where etypeid=@etypeid ";
                    
                    // The new value is data["npassword"], hashed the same double-GetMD5 way, and
                    // it is written together with isEncrypt=1.
                    dbhelper.AddParameter("@pwd", AppSecurity.GetMD5(AppSecurity.GetMD5(data.GetValue<string>("npassword", ""))));
                    dbhelper.AddParameter("@etypeid", etypeid);
                    dbhelper.ExecuteIntSQL(sSQL);

                    
                }
                else
                {
                    // No loginuser row exists for this etypeid, so the update is never attempted.
                    AppUtils.CheckError(true,
                      "获取用户密码失败！");
                }
                
            }
            return true;

        }

    }
}
