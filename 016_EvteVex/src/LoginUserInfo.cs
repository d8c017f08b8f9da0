using System;
using System.Web;
using Galbenia.Web.Script;

namespace EvteVex
{
    /// <summary>
    /// 当前登录用户信息：进程内单例，各值保存在当前请求的会话中（与 CarpaServer 登录写入的会话变量一致）
    /// </summary>
    public sealed class LoginUserInfo
    {
        private static LoginUserInfo instance;

        private LoginUserInfo()
        {
        }

        public static LoginUserInfo GetInstance()
        {
            if (instance == null) instance = new LoginUserInfo();
            return instance;
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string UserID
        {
            get { return HttpContext.Current.Session["userID"] as string; }
        }

        /// <summary>
        /// 取权限所用的操作员ID
        /// </summary>
        public string PowerUserId
        {
            get { return UserID; }
        }

        /// <summary>
        /// 帐套代码（帐套数据库名）
        /// </summary>
        public string AcntCode
        {
            get { return HttpContext.Current.Session["database"] as string; }
        }

        /// <summary>
        /// 帐套数据库连接串
        /// </summary>
        public string DbConString
        {
            get { return HttpContext.Current.Session["connectionString"] as string; }
        }

        /// <summary>
        /// 是否商店登录
        /// </summary>
        public bool IsLoginShop
        {
            get { return HttpContext.Current.Session["isLoginShop"] as bool? ?? false; }
        }

        /// <summary>
        /// 登录商店信息
        /// </summary>
        public IHashObject ShopInfo
        {
            get { return HttpContext.Current.Session["shopInfo"] as IHashObject; }
        }

        /// <summary>
        /// 登录模块的系统标志
        /// </summary>
        public string LoginSysTag
        {
            get { return AppUtils.LoginSysTag; }
        }

        /// <summary>
        /// 登录系统的地址
        /// </summary>
        public string LoginSysUrl
        {
            get
            {
                HttpRequest request = HttpContext.Current.Request;
                return request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath;
            }
        }

        /// <summary>
        /// 创建访问当前帐套数据库的助手
        /// </summary>
        public DbHelper CreateDbHelper()
        {
            return new DbHelper(DbConString, true);
        }
    }
}
