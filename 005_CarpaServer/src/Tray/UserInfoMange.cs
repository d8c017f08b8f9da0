/*
 * Keeps per-user data in a cache and the login identity in the ASP.NET session. UserInfoMange
 * wraps a UserCacheTools instance whose loader is GetUserData. UserInfoManger hands the cached
 * Data to the client cache as a provider. The session properties hold the user id, the database
 * and a connection string derived from the database.
 */
using System;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.Tray
{
    public class UserInfoManger : IClientCacheProvider
    {
        public const string CacheName = "userinfomanager";

        #region IClientCacheProvider 成员
        public object GetData()
        {
            return UserInfoMange.Data;
        }

        #endregion
    }

    public static class UserInfoMange
    {
        static Utils.UserCacheTools<IHashObject> userCacheTools;

        static UserInfoMange()
        {
            // The static constructor runs before the first use of the class, so Data and the
            // invalidation methods always have a cache to work with.
            userCacheTools = new Utils.UserCacheTools<IHashObject>(GetUserData);
        }

        public static IHashObject Data
        {
            get { return userCacheTools.Data; }
        }

        static IHashObject GetUserData(string userID)
        {
            using (AppUtils.CreateDbHelper())
            {
                IHashObject data = new HashObject();

                // The stored userID is taken from the session property UserID, not from the userID
                // argument.
                data["userID"] = UserID;

                return data;
            }
        }

        public static void InvalidateCache()
        {
            userCacheTools.InvalidateCache();
            // Clears the server cache for every user and also the client cache named "userinfo",
            // so the next read reloads through GetUserData.
            Galbenia.Web.Script.Settings.InvalidateClientCache("userinfo");
        }
        public static void InvalidateUserCache(string UserID)
        {
            userCacheTools.InvalidateUserCache(UserID);
            Galbenia.Web.Script.Settings.InvalidateClientCache("userinfo");
        }

        public static string UserID
        {
            // These session properties throw NullReferenceException when no HTTP request is
            // active, because HttpContext.Current is then null.
            get { return HttpContext.Current.Session["userID"] as string; }
            set { HttpContext.Current.Session["userID"] = value; }
        }

        public static string Database
        {
            get { return HttpContext.Current.Session["database"] as string; }
            // Setting the database also rebuilds the session connection string by replacing every
            // occurrence of DefaultDatabase in MasterConnectionString with the new name.
            set { HttpContext.Current.Session["database"] = value; HttpContext.Current.Session["connectionString"] = AppUtils.MasterConnectionString.Replace(AppUtils.DefaultDatabase, value); }
        }

        public static string ConnectionString
        {
            get { return HttpContext.Current.Session["connectionString"] as string; }
            set { HttpContext.Current.Session["connectionString"] = value; }
        }
        public static string UserCode
        {
            // This value and the two below are read from the cached Data under their keys, and
            // come back null when a key is missing.
            get { return Data.GetValue<string>("usercode"); }
        }

        public static string UserName
        {
            get { return Data.GetValue<string>("fullname"); }
        }
        public static string Password
        {
            get { return Data.GetValue<string>("password"); }
        }
    }
}
