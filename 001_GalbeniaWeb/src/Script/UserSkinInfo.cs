/*
 * Static holder of the session key under which the user's skin name is stored; GetSkinName reads
 * it from a session.
 */
using System;
using System.Web.SessionState;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 皮肤信息类
    /// </summary>
    internal static class UserSkinInfo
    {
        private static string _sessionVarName;

        public static void Register(string sessionVarName)
        {
            // Register rejects null or empty names, but the SessionVarName setter accepts any
            // value.
            if (string.IsNullOrEmpty(sessionVarName))
                throw new ArgumentNullException("sessionVarName");
            _sessionVarName = sessionVarName;
        }

        public static string GetSkinName(HttpSessionState session)
        {
            // A null session or a missing entry gives an empty string.
            if (session == null || session[_sessionVarName] == null)
                return "";
            return session[_sessionVarName].ToString();
        }

        internal static string SessionVarName
        {
            get { return UserSkinInfo._sessionVarName; }
            set { UserSkinInfo._sessionVarName = value; }
        }
    }
}
