/*
 * Boot page that passes login data from the query string to the client. The user and pwd values go
 * into a user object, __MAC defaults to an empty string, and hasLogin says whether a session user
 * already exists.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer
{
    public class Default : Galbenia.Web.Framework.BootLoaderPage
    {
        public override void Initialize()
        {
            base.Initialize();

            //用户权限传递
            IHashObject user = new HashObject();
            user["name"] = Request.QueryString["user"];
            user["password"] = Request.QueryString["pwd"];

            this.Context["user"] = user;
            this.Context["__MAC"] = Request.QueryString["__MAC"] ?? "";

            //判断登录策略
            bool hasLogin = false;
            string mainAttr = Request.QueryString["main"];
            // With main=true, the flag only reflects whether the current UserID is set. Otherwise
            // it can only become true when a defaultUserName app setting exists, so without that
            // setting hasLogin stays false even for a logged-in session.
            if (mainAttr == "true")
            {
                hasLogin = !string.IsNullOrEmpty(AppUtils.UserInfo.UserID);
            }
            else
            {
                //后台是否设定了默认登录尝试信息
                string userName = System.Configuration.ConfigurationManager.AppSettings["defaultUserName"];
                if (!string.IsNullOrEmpty(userName))
                {
                    hasLogin = !string.IsNullOrEmpty(AppUtils.UserInfo.UserID);
                }
            }

            this.Context["hasLogin"] = hasLogin;
            this.Context["loginF5mark"] = Tray.TrayAppUtils.IsManager;
        }

        
    }
}
