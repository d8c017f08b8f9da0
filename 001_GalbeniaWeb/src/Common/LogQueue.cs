using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Script;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// The items that the log module hands to the log writer's thread, and the log item of the
    /// current request. Logging to the database is on when the log connection string
    /// (Settings.LogModuleConnectionString, else appSettings "LogModule.ConnectionString") is set.
    /// </summary>
    internal static class LogQueue
    {
        private const string ContextKey = "__Galbenia.Web.Common.LogItem";

        internal static readonly Queue<LogItem> Queue = new Queue<LogItem>();
        internal static readonly ManualResetEvent WaitHandle = new ManualResetEvent(false);
        private static bool logDbEnabled = true;
        private static IList<string> logSessionFieldList;

        internal static bool LogModuleStarted { get; set; }

        internal static string ConnectionString
        {
            get
            {
                string conn = Settings.LogModuleConnectionString;
                return String.IsNullOrEmpty(conn) ? AppSettings.GetString("LogModule.ConnectionString") : conn;
            }
        }

        /// <summary>
        /// False once the writer gave up on the log database, or while no log database is set.
        /// </summary>
        internal static bool LogDbEnabled
        {
            get { return logDbEnabled && !String.IsNullOrEmpty(ConnectionString); }
            set { logDbEnabled = value; }
        }

        /// <summary>
        /// The session variables logged with each request: appSettings
        /// "LogModule.LogSessionFields", separated by commas.
        /// </summary>
        internal static IList<string> LogSessionFieldList
        {
            get
            {
                if (logSessionFieldList == null)
                {
                    List<string> fields = new List<string>();
                    string setting = AppSettings.GetString("LogModule.LogSessionFields");
                    if (!String.IsNullOrEmpty(setting))
                    {
                        foreach (string name in setting.Split(','))
                        {
                            if (name.Trim().Length > 0) fields.Add(name.Trim());
                        }
                    }
                    logSessionFieldList = fields;
                }
                return logSessionFieldList;
            }
        }

        internal static void Add(LogItem item)
        {
            lock (Queue)
            {
                Queue.Enqueue(item);
            }
            WaitHandle.Set();
        }

        internal static LogItem GetLogItem(HttpContext context)
        {
            return context == null ? null : context.Items[ContextKey] as LogItem;
        }

        internal static void SetLogItem(HttpContext context, LogItem item)
        {
            context.Items[ContextKey] = item;
        }

        internal static string GetUserSesstionKey()
        {
            return LoginPageInfo.SessionVarName;
        }

        internal static void LogSessionVar(LogItem item, HttpSessionState session)
        {
            foreach (string field in LogSessionFieldList)
            {
                if (item.Data == null) item.Data = new HashObject();
                item.Data[field] = session[field];
            }
        }

        /// <summary>
        /// Whether the user's requests go to the log: all users unless appSettings
        /// "LogModule.LogUserIds" names some, separated by commas.
        /// </summary>
        internal static bool CanWrittenLog(string userId)
        {
            string users = AppSettings.GetString("LogModule.LogUserIds");
            if (String.IsNullOrEmpty(users)) return true;
            return Array.IndexOf(users.Split(','), userId ?? String.Empty) >= 0;
        }
    }
}
