using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Galbenia.Logging;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// Helpers that the handlers, pages and services of the framework share.
    /// </summary>
    internal static class InternalUtils
    {
        private const string PageParamsName = "pageParams";
        private const string DebugSqlSessionKey = "__DebugSql";

        /// <summary>
        /// The encoding of pages (gb2312, as their content type says).
        /// </summary>
        internal static readonly Encoding DefaultEncoding = Encoding.GetEncoding("gb2312");

        /// <summary>
        /// Disposes a page or service object that holds resources, after the named method ran.
        /// </summary>
        internal static void CheckDispose(object obj, string methodName)
        {
            IDisposable disposable = obj as IDisposable;
            if (disposable == null) return;
            try
            {
                disposable.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(obj.GetType().FullName + "." + methodName + " 之后释放对象出错", ex);
            }
        }

        internal static string DictionaryToQueryString(IDictionary<string, object> pairs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in pairs)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(HttpUtility.UrlEncode(pair.Key)).Append('=')
                    .Append(HttpUtility.UrlEncode(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Page or query parameters as the log keeps them: their JSON text.
        /// </summary>
        internal static string FormatPageParams(IDictionary<string, object> pageParams)
        {
            return pageParams == null ? null : JavaScriptSerializer.CreateInstance().Serialize(pageParams);
        }

        /// <summary>
        /// The JSON page parameters that a page request carries in "pageParams".
        /// </summary>
        internal static string GetPageParams(HttpRequest request)
        {
            return request.Form[PageParamsName] ?? request.QueryString[PageParamsName];
        }

        /// <summary>
        /// The file time of the assembly, to the second.
        /// </summary>
        internal static DateTime GetAssemblyModifiedTime(Assembly assembly)
        {
            DateTime t = String.IsNullOrEmpty(assembly.Location) ? DateTime.Now : File.GetLastWriteTime(assembly.Location);
            return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        }

        internal static void LogAssemblyDateTime(Assembly assembly)
        {
            Log.Info(assembly.FullName + " " + GetAssemblyModifiedTime(assembly).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A number that changes whenever the time does (its seconds since 2000), for
        /// cache-busting URLs.
        /// </summary>
        internal static int GetVersionTag(DateTime time)
        {
            return (int)(time - new DateTime(2000, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// An exception whose message is meant for the user, not a fault.
        /// </summary>
        internal static bool GetIsMessageException(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            return ex is MessageException;
        }

        internal static bool NeedLog(Exception ex)
        {
            return !(ex is ThreadAbortException) && !(ex is AbortException) && !GetIsMessageException(ex);
        }

        internal static void LogError(string message, Exception ex, HttpRequest request)
        {
            LogError(message, ex, request, null);
        }

        internal static void LogError(string message, Exception ex, HttpRequest request, HttpSessionState session)
        {
            StringBuilder sb = new StringBuilder(message);
            if (request != null)
            {
                sb.Append(' ').Append(request.RawUrl).Append(" [").Append(request.UserHostAddress).Append(']');
            }
            if (session != null)
            {
                sb.Append(" session=").Append(session.SessionID);
            }
            Log.Error(sb.ToString(), ex);
        }

        /// <summary>
        /// The id of the logged-in user, as the login stored it in the session.
        /// </summary>
        internal static string GetLoginUserGuid()
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || LoginPageInfo.SessionVarName == null) return null;
            object user = context.Session[LoginPageInfo.SessionVarName];
            return user == null ? null : user.ToString();
        }

        /// <summary>
        /// SQL debugging is on for a session that a local request turned it on for (DebugSql=1).
        /// </summary>
        internal static bool IsDebuggingSql(HttpContext context)
        {
            return context != null && context.Session != null && context.Session[DebugSqlSessionKey] is bool && (bool)context.Session[DebugSqlSessionKey];
        }

        /// <summary>
        /// True, with status 304 set, when the client's copy (If-Modified-Since) is as new as
        /// lastModified.
        /// </summary>
        internal static bool IsRequestNotModified(HttpContext context, DateTime lastModified)
        {
            string since = context.Request.Headers["If-Modified-Since"];
            DateTime sinceTime;
            if (since != null && DateTime.TryParse(since, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out sinceTime)
                && sinceTime >= lastModified.ToUniversalTime().AddSeconds(-1))
            {
                context.Response.StatusCode = 304;
                context.Response.SuppressContent = true;
                return true;
            }
            return false;
        }

        internal static void SetCacheLastModified(HttpContext context, DateTime lastModified, bool neverExpires)
        {
            HttpCachePolicy cache = context.Response.Cache;
            cache.SetCacheability(HttpCacheability.Public);
            cache.SetLastModified(lastModified > DateTime.Now ? DateTime.Now : lastModified);
            if (neverExpires)
            {
                cache.SetExpires(DateTime.Now.AddYears(1));
            }
        }

        /// <summary>
        /// "Ctrl+S", "F5", "Shift+Del": the shortcut as a menu shows it.
        /// </summary>
        internal static string ShortcutToString(Shortcut shortcut)
        {
            if (shortcut == Shortcut.None) return String.Empty;
            string name = shortcut.ToString();
            foreach (string modifier in new[] { "Ctrl", "Shift", "Alt" })
            {
                name = name.Replace(modifier, modifier + "+");
            }
            return name;
        }
    }
}
