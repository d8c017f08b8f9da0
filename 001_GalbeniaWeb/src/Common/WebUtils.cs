/*
 * Static helpers for ASP.NET pages: the root path, the current session, the client address,
 * %-escaping, "~/" URL expansion, and error and shutdown logging. Several members read
 * HttpContext.Current and fall back or return null outside a request. The shutdown helpers reach
 * private HttpRuntime members by reflection.
 */
using System;
using System.Text;
using System.Web;
using Galbenia.Logging;
using Galbenia.Web.Script;

namespace Galbenia.Web.Common
{
    public static class WebUtils
    {
        private const string cRoot = "/";

        public static string AppRootPath
        {
            get
            {
                string appPath = HttpRuntime.AppDomainAppVirtualPath;
                // Always ends with '/': a root of "/" stays "/", and a virtual path "/app" becomes
                // "/app/".
                return cRoot.Equals(appPath) ? appPath : appPath + cRoot;
            }
        }

        /// <summary>
        /// Fallback session used only when there is no HttpContext; created on first use or
        /// replaced through the CurrentSession setter.
        /// </summary>
        private static ISessionGateway mockSession;

        public static ISessionGateway CurrentSession
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    // Inside a request, each read returns a new gateway wrapping the request's
                    // session, and the setter has no effect on it.
                    return new SessionGateway(context.Session);
                }
                if (mockSession == null)
                {
                    mockSession = new MockSessionGateway();
                }
                return mockSession;
            }
            set { mockSession = value; }
        }

        /// <summary>
        /// Chars above 127 become "%u" plus hex with no zero padding; for example, 'é' (233)
        /// becomes "%uE9". Null yields an empty string.
        /// </summary>
        /// <summary>
        /// The client's address: the first address of X-Forwarded-For when a proxy (nginx) set
        /// it, else the address of the connection.
        /// </summary>
        public static string GetIP()
        {
            HttpContext context = HttpContext.Current;
            if (context == null) return null;
            string forwarded = context.Request.Headers["X-Forwarded-For"];
            if (!String.IsNullOrEmpty(forwarded))
            {
                // The header can list several comma-separated addresses; the part before the first
                // comma is taken and trimmed of spaces.
                return forwarded.Split(',')[0].Trim();
            }
            return context.Request.UserHostAddress;
        }

        /// <summary>
        /// Only ASCII letters, digits and - _ / backslash . pass through; other ASCII characters
        /// become %XX through Uri.HexEscape, so a space becomes "%20".
        /// </summary>
        public static string Escape(string str)
        {
            if (str == null) return String.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                int code = ch;
                if (code > 127)
                {
                    sb.Append("%u").Append(code.ToString("X"));
                }
                else if (Char.IsLetterOrDigit(ch) || ch == '-' || ch == '_' || ch == '/' || ch == '\\' || ch == '.')
                {
                    sb.Append(ch);
                }
                else
                {
                    sb.Append(Uri.HexEscape(ch));
                }
            }
            return sb.ToString();
        }

        public static string Unescape(string str)
        {
            if (str == null) return String.Empty;
            StringBuilder sb = new StringBuilder();
            int length = str.Length;
            int index = 0;
            while (index != length)
            {
                // Uri.IsHexEncoding matches only '%' plus two hex digits; HexUnescape decodes that
                // triplet and moves index past it, so "a%41" gives "aA". Any other character is
                // copied and index advances by one.
                if (Uri.IsHexEncoding(str, index))
                {
                    sb.Append(Uri.HexUnescape(str, ref index));
                }
                else
                {
                    sb.Append(str[index++]);
                }
            }
            return sb.ToString();
        }

        internal static string ConvertUrl(string url, string rootPath)
        {
            if (url != null)
            {
                url = url.Trim();
                // Only "~/" URLs are rewritten, to root plus rootPath plus the rest: with root
                // "/app/" and null rootPath, " ~/x.aspx" becomes "/app/x.aspx". Others come back
                // trimmed; null stays null.
                if (url.StartsWith("~/"))
                {
                    return AppRootPath + rootPath + url.Substring(2);
                }
            }
            return url;
        }

        public static string ConvertUrl(string url)
        {
            return ConvertUrl(url, null);
        }

        public static void LogError(string message, Exception ex)
        {
            // Needs a current request, as it passes HttpContext.Current.Request to the logger.
            InternalUtils.LogError(message, ex, HttpContext.Current.Request);
        }

        public static void LogApplicationError()
        {
            HttpContext context = HttpContext.Current;
            if (context == null) return;

            Exception ex = context.Error;
            // Unhandled page errors arrive wrapped in HttpUnhandledException; the inner exception
            // carries the underlying message.
            if (ex is HttpUnhandledException && ex.InnerException != null) ex = ex.InnerException;
            Exception logEx = ex;
            // A 404 is logged with its message but without the exception, so no stack trace is
            // written for missing pages.
            if (ex is HttpException && ((HttpException)ex).GetHttpCode() == 404)
            {
                logEx = null;
            }

            Log.Error(context.Request.RawUrl + " 出错：" + ex.Message, logEx);
        }

        public static void LogApplicationEnd()
        {
            Cuid.LogEnd();

            // Reads HttpRuntime's private static _theRuntime, then that instance's private
            // shutdown message and stack, and logs them under "[AE]"; when the field is null only
            // Cuid.LogEnd has run.
            var runtime = (HttpRuntime) typeof (HttpRuntime).InvokeMember("_theRuntime", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField, null, null, null);
            if (runtime == null) return;
            
            string shutdownMsg = (string) runtime.GetType().InvokeMember("_shutDownMessage",  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField, null, runtime, null);
            string shutdownStack = (string) runtime.GetType().InvokeMember("_shutDownStack",  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField, null, runtime, null);
            string msg = string.Format("[AE] {0}\r\n{1}", shutdownMsg, shutdownStack);
            Log.Info(msg);
        }

        public static void StopMonitorDataDirs()
        {
            try
            {
                // Reads the FileChangesMonitor property, its _dirMonSubdirs field, and calls
                // StopMonitoring on that object; if any member is absent, the exception is caught
                // and logged.
                var prop = typeof(HttpRuntime).GetProperty("FileChangesMonitor", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                var monitor = prop.GetValue(null, null);
                var field = monitor.GetType().GetField("_dirMonSubdirs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.IgnoreCase);
                var monitor2 = field.GetValue(monitor);
                var method = monitor2.GetType().GetMethod("StopMonitoring", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                method.Invoke(monitor2, new object[] {});
                Log.Info("[AS] StopMonitorDataDirs 成功");
            }
            catch (Exception ex)
            {
                Log.Error("[AS] StopMonitorDataDirs 失败", ex);
            }
        }
    }
}
