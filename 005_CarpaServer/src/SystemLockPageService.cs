using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Configuration;
using Galbenia.Web.Script;
using System.Web;
using System.Data;

namespace CarpaServer
{
     /// <summary>
     /// Serves the lock screen: Initialize records a lock for the current user, UserLogin removes
     /// it once the password and login-time checks pass, and Logout deletes the online-user row and
     /// ends the session.
     /// </summary>
     [NoNeedLogin]
    public class SystemLockPageService : PageService
    {
        public override void Initialize()
        {

            // The base initialization runs first, before any Context values are set.
            base.Initialize();
            Object SessionProfile = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];                          //获取用户配置文件对象
            // int.Parse throws if the appSettings entry is missing or not an integer.
            Context["PollingTime"] = int.Parse(ConfigurationManager.AppSettings["PollineTime"].ToString());
            Context["connectionString"] = string.Empty;
             
            // The lost-session check comes before InsertUserLock, so no lock is recorded for a
            // session without a profile.
            if (SessionProfile == null)
            {
                throw new MessageException("会话已丢失，请重新登录！");
            }

            UserLock.InsertUserLock(UserInfo.UserID);
            Context["isTop"] = !string.IsNullOrEmpty("910");
            // Image paths are chosen by product name; for any value other than A8 or V3, none of
            // the three keys is set.
            if (AppUtils.productName == "A8")
            {
                Context["loginbg"] = "images/A8/loginBg.jpg";
                Context["logo"] = "images/A8/logo.png";
                Context["unlockbutton"] = "images/A8/unlockbutton.png";
            }
            else if (AppUtils.productName == "V3")
            {
                Context["loginbg"] = "images/V3/loginBg.png";
                Context["logo"] = "images/V3/logo_new.png";
                Context["unlockbutton"] = "images/V3/unlockbutton.png";
            }

          
        }


        [WebMethod]
        public IHashObject UserLogin(string pwd)
        {
            // Returns null on success; otherwise returns a hash with message and code, and the
            // user stays locked.
            User user = new User();
            user.name = UserInfo.UserName;
            user.password = pwd;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                user.database = dbHelper.Connection.Database;
                IHashObject msgTip;
                // The password is checked before the time rule, so a wrong password never reaches
                // LoginHelper.
                if (!CheckLoginPwd(user, dbHelper, out msgTip)) return msgTip;
                bool IsBreak = false;           //IsBreak为真，登录失败，网页停留在锁屏界面

                LoginHelper helper = new LoginHelper(dbHelper);
                // LoginCheckTime sets IsBreak; its message is returned only when IsBreak is true.
                LoginMessage message = helper.LoginCheckTime(UserInfo.UserID, out IsBreak);
                if (IsBreak)
                {
                    msgTip = new HashObject();
                    msgTip["message"] = message.message;
                    msgTip["code"] = message.code;
                    return msgTip;
                }

                // The lock is removed only after both checks have passed.
                UserLock.RemoveUserLock(UserInfo.UserID);
                return null;

            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool GetCustomConfigUser()
        {
            // A true result also calls RemoveCustomConfigUser, so this call consumes the flag.
            if (UserCustomConfig.GetCustomConfigUser())
            {
                UserCustomConfig.RemoveCustomConfigUser();
                return true;
            }
            else
                return false;
        }


        bool CheckLoginPwd(User user, DbHelper dbHelper, out IHashObject msgTip)
        {
            msgTip = null;
             
            dbHelper.AddParameter("@userName", user.name);
            dbHelper.AddParameter("@pwd", user.password);
            
            //数据库中不存在该操作员
            DataTable tb1 = dbHelper.ExecuteSQL("select Top 1 typeid,[password] from employee e INNER JOIN loginuser l ON l.etypeid=e.typeid  where  (e.Fullname = @userName or e.usercode = @userName)");
            // The user is matched by full name or user code, taking the first row; no row gives
            // code -10.
            if (tb1 == null || tb1.Rows.Count <= 0)
            {
                msgTip = new HashObject();
                msgTip["message"] = string.Format("对不起，系统没有 [{0}] 这个操作员！", user.name);
                msgTip["code"] = -10 ;
                return false;
            }

            //对密码进行比较：登录时密码已存为两次MD5（LoginHelper.Login）
            if (AppSecurity.GetMD5(AppSecurity.GetMD5(user.password)) != (tb1.Rows[0]["password"] == null ? "" : tb1.Rows[0]["password"].ToString()))
            {
                // Reached when MD5 applied twice to the entered password differs from the stored
                // value, where a null stored value counts as an empty string; this also uses code
                // -10, so only the message tells the two failures apart.
                msgTip = new HashObject();
                msgTip["message"] = string.Format("对不起，密码错误，请重新输入密码！\n\n密码的字母必须使用正确的大小写。\n\n请确定是否因疏忽而按下了Caps Lock！", user.name);
                msgTip["code"] = -10; 
                return false;
            }
 
            return true;
        }
 
        [WebMethod(NeedLogin = false)]
        public void Logout()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {        
                // Deletes this user's row from the online-user table.
                dbHelper.AddParameter("@userId", UserInfo.UserID);
                dbHelper.ExecuteNonQuerySQL("DELETE FROM OA_OnlineUser WHERE ETypeId_UserTypeId = @userId");
            }
            // The session is abandoned first, and then its cached entries are cleared.
            Session.Abandon();
            SessionCacheManager.Clear(Session);
        }
    }
}
