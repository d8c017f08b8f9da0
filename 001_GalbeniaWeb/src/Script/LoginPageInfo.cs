using System;
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Signs a request in by other means than the login page (a ticket, a trusted caller);
    /// asked when the session holds no user.
    /// </summary>
    public interface IAlternateLogin
    {
        bool Login(HttpContext context);
    }

    /// <summary>
    /// The login page and the session variable that marks a logged-in user (set by the
    /// application's login).
    /// </summary>
    internal static class LoginPageInfo
    {
        private static string loginPageUrl;
        private static string sessionVarName;
        private static IAlternateLogin alternateLogin;

        internal static string LoginPageUrl
        {
            get { return loginPageUrl; }
        }

        internal static string SessionVarName
        {
            get { return sessionVarName; }
            set { sessionVarName = value; }
        }

        internal static void Register(string url, string varName)
        {
            Register(url, varName, null);
        }

        internal static void Register(string url, string varName, IAlternateLogin alternate)
        {
            if (String.IsNullOrEmpty(varName)) throw new ArgumentNullException("sessionVarName");
            loginPageUrl = url;
            sessionVarName = varName;
            alternateLogin = alternate;
        }

        /// <summary>
        /// True when the session holds the login variable (none is logged in before a login page
        /// is registered).
        /// </summary>
        internal static bool InternalGetHasLogin(HttpSessionState session)
        {
            return sessionVarName != null && session != null && session[sessionVarName] != null;
        }

        /// <summary>
        /// True when no login is needed, the session is logged in, or the alternate login signs
        /// the request in.
        /// </summary>
        internal static bool CheckHasLogin(HttpContext context, bool needLogin)
        {
            if (!needLogin || InternalGetHasLogin(context.Session)) return true;
            return alternateLogin != null && alternateLogin.Login(context) && InternalGetHasLogin(context.Session);
        }
    }
}
