/*
 * Prepares the top menu page and handles logout. Initialize copies the signed-in user's code, name
 * and connection string into thread-static fields and into Context, URL-encoding the code and
 * name, and adds layout values for the page. Logout deletes the user's OA_OnlineUser row and then
 * ends the session.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;
using System.Management;

namespace CarpaServer
{
    /// <summary>
    /// 顶部菜单
    /// </summary>
    [NoNeedLoginAttribute]
    public class TopMenu:Page
    {

        /// <summary>
        /// Each request thread keeps its own copy of these three values. Initialize overwrites all
        /// of them, and the string.Empty initializer takes effect only on the thread that first
        /// touches the class.
        /// </summary>
        [System.ThreadStatic]
        public static string  userName = string.Empty;
        [System.ThreadStatic]
        public static string  userCode = string.Empty;
        [System.ThreadStatic]
        public static string  connstr = string.Empty;


        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // With no connection string the response ends here, before any user info is read.
            if (string.IsNullOrEmpty(AppUtils.ConnectionString))
                this.HttpContext.Response.End();

            userCode = AppUtils.UserInfo.UserID;
            userCode = HttpContext.Server.UrlEncode(userCode);
              // The name 管理员 is sent as admin; any other name passes through unchanged before it
              // is encoded.
              userName = AppUtils.UserInfo.UserName == "管理员" ? "admin" : AppUtils.UserInfo.UserName;
            userName = HttpContext.Server.UrlEncode(userName);
            connstr = AppUtils.UserInfo.ConnectionString+";Provider=SQLOLEDB.1";
            Context["userCode"] = userCode;
            Context["userName"] = userName;
            Context["connstr"] = connstr;

            string crmonline = "1";

            // crmonline is fixed to "1", so crmVisible is always true.
            Context["crmVisible"] = (crmonline == "1");


            string rel = "";
         
            rel = "Base/GoodsImage.gspx?ptypeid=LOGO&style=ptype&temp=634907426286093750";
          
            // AppUtils.IsTop chooses which of the two TopMenuLeft values the page gets.
            Context["TopMenuLeft"] = (AppUtils.IsTop == true) ? "TopMenuLeft_Top" : "TopMenuLeft_NoTop";
            string userPswd = AppUtils.UserInfo.Password;
            userPswd = HttpContext.Server.UrlEncode(userPswd);
            Context["url"] = rel;
            Context["width"] = 286;
            Context["heigth"] = 51;
        }
        [WebMethod(NeedLogin = false)]
        public void Logout()
        {
            // The online-user row is deleted by the current user ID first; the session is
            // abandoned and its cache cleared afterwards.
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                dbh.AddParameter("@userid", AppUtils.UserInfo.UserID);
                dbh.ExecuteNonQuerySQL("DELETE OA_OnlineUser WHERE [ETypeID_UserTypeID] =@userid");
            }
            Session.Abandon();
            SessionCacheManager.Clear(Session);

        }
    }
}
