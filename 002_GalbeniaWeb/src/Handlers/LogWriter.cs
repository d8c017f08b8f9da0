/*
 * Runs one low-priority background thread that empties the shared LogQueue in batches and writes
 * web, SQL, client speed and client info items into log tables. Each item goes either to the
 * configured connection string or to its own. The static constructor starts the thread, so the
 * first use of any member, including the empty Start, brings the writer up. Before the first write
 * through a connection string, the log tables are checked or created, column widths or optional
 * columns are read into static state, and oversized tables are trimmed. WriteWebLog and
 * WriteSqlLog turn request URLs into page paths, and per-client maps remember the last page and
 * connection string so later items can be filled in. Old dated GalbeniaLog files and stale online
 * rows are pruned alongside the writing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Web;
using System.Text;

using Galbenia.Common;
using Galbenia.Logging;
using Galbenia.Web.Common;
using Galbenia.Web.Script;

using ICSharpCode.SharpZipLib.Zip;

using DbType = Galbenia.Web.Script.DbType;

namespace Galbenia.Web.Handlers
{
    internal static class LogWriter
    {
        /// <summary>
        /// Marker inside request URLs for an ajax method call; ParseMethodUrl strips every
        /// occurrence of it before splitting the path.
        /// </summary>
        private const string cAjax = ".ajax";
        private static Thread writeThread = null;
        private static Hashtable lastPages = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// Maps the client key to the connection string of that client's last web item that had
        /// both a session and a connection string; WriteItems lends it to session-less web items
        /// that arrive without one.
        /// </summary>
        private static Hashtable lastConnectionStrings = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// These are defaults. When a Sql-type database is first checked, they are overwritten with
        /// its real column widths, and the new values then apply to every database written
        /// afterwards.
        /// </summary>
        private static int maxSqlLen = 2000;
        private static int webLogParamsLen = 200;
        private static int sqlLogParamsLen = 200;
        /// <summary>
        /// Milliseconds to sleep after each item, which throttles the writer; zero or less means no
        /// pause.
        /// </summary>
        private static readonly int LogItemWriteDelay = AppSettings.GetInt("LogModule.LogItemWriteDelay");
        /// <summary>
        /// Started when the writer loop begins and restarted at each purge of the online table, so
        /// the purge runs at most once a minute.
        /// </summary>
        private static Stopwatch watch;
        /// <summary>
        /// Lowercased connection strings whose log tables have already been checked; only the
        /// writer thread reads or writes it.
        /// </summary>
        private static Hashtable logTablesChecked = new Hashtable();

        /// <summary>
        /// Runs once, on first use of the type. It starts the background writer, then flags the log
        /// module as started, then installs the client speed and client info loggers.
        /// </summary>
        static LogWriter()
        {
            writeThread = new Thread(new ThreadStart(DoWrite));
            writeThread.Priority = ThreadPriority.Lowest;
            writeThread.IsBackground = true;
            writeThread.Start();
            LogQueue.LogModuleStarted = true;
            LogInfo("LogWriter 启动");

            Galbenia.Web.Script.Settings.ClientSpeedLogger = new ClientSpeedLogger();
            Galbenia.Web.Script.Settings.ClientInfoLogger = new ClientInfoLogger();
        }

        /// <summary>
        /// Has no body; calling it still runs the static constructor first, which is what starts
        /// the writer thread.
        /// </summary>
        internal static void Start()
        {
        }

        /// <summary>
        /// Writer thread body. Old dated log files are pruned once at startup. After that, each
        /// signal from LogQueue drains the whole queue under its lock and writes the batch outside
        /// the lock, so producers wait only for the dequeue.
        /// </summary>
        private static void DoWrite()
        {
            LogInfo("LogWriter 开始");

            int maxGalbeniaLogFileCount = 0;
            // A failed file cleanup is logged and does not stop the writer.
            try
            {
                maxGalbeniaLogFileCount = AppSettings.GetInt("LogModule.MaxGalbeniaLogFileCount");
                if (maxGalbeniaLogFileCount > 0)
                {
                    ClearGalbeniaLogFile(maxGalbeniaLogFileCount);
                }
            }
            catch (Exception ex)
            {
                Log.Error("清除 GalbeniaLog 文件失败，MaxGalbeniaLogFileCount=" + maxGalbeniaLogFileCount, ex);
            }

            watch = Stopwatch.StartNew();
            // The thread checks its own IsAlive, so the loop runs for the life of the process; as
            // a background thread it does not keep the process alive.
            while (writeThread.IsAlive)
            {
                LogQueue.WaitHandle.WaitOne();
                // The handle is cleared before draining. A signal raised while this batch is being
                // taken stays set and wakes the next pass, which at worst finds an empty queue and
                // writes an empty batch.
                LogQueue.WaitHandle.Reset();
                IList<LogItem> items = new List<LogItem>();
                lock (LogQueue.Queue)
                {
                    while (LogQueue.Queue.Count > 0)
                    {
                        items.Add(LogQueue.Queue.Dequeue());
                    }
                }

                // An exception is logged here, and items of the batch that were not yet written
                // are not retried; the loop goes on to the next signal.
                try
                {
                    WriteItems(items);
                }
                catch (Exception ex)
                {
                    Log.Error("写日志出错", ex);
                }
            }
        }

        /// <summary>
        /// Runs the table DDL check and caches per-connection metadata once per connection string,
        /// compared case-insensitively. If LogModuleDDL throws, the key is not recorded, so the
        /// next item on that connection tries again. Errors in the metadata and trim steps are
        /// logged and do not stop the key being recorded.
        /// </summary>
        private static void CheckCreateLogTables(DbHelper db, string connectionString)
        {
            string key = connectionString.ToLower();
            if (logTablesChecked[key] == null)
            {
                Galbenia.Web.Common.LogModuleDDL.CheckCreateLogTables(db);
                // Sql-type databases expose column widths, which feed maxSqlLen and the two params
                // limits.
                if (db.DbType == DbType.Sql)
                {
                    try
                    {
                        maxSqlLen = GetFieldLen(db, "sqllog", "_sql");
                        webLogParamsLen = GetFieldLen(db, "weblog", "params");
                        sqlLogParamsLen = GetFieldLen(db, "sqllog", "params");
                    }
                    catch (Exception ex)
                    {
                        Log.Error("GetFieldLen 出错", ex);
                    }
                }
                else if (db.DbType == DbType.Profile)
                {
                    // Profile-type databases instead record which optional columns exist, so
                    // WriteWebLog and WriteSqlLog add those fields only when the table has them.
                    // The result is keyed by lowercased database name, not by connection string.
                    try
                    {
                        LogTableInfo info = new LogTableInfo();
                        info.WebLogHasRequestIdField = GetLogTableHasField(db, "weblog", "requestId");
                        info.WebLogHasReadNetworkElapsed = GetLogTableHasField(db, "weblog", "readNetworkElapsed");
                        info.WebLogHasEndDateTime = GetLogTableHasField(db, "weblog", "endDateTime");
                        info.WebLogHasFormGuid = GetLogTableHasField(db, "weblog", "formGuid");
                        info.SqlLogHasRequestIdField = GetLogTableHasField(db, "sqllog", "requestId");
                        info.SqlLogHasConnectElapsedField = GetLogTableHasField(db, "sqllog", "connectElapsed");
                        info.SqlLogHasProcedureNameField = GetLogTableHasField(db, "sqllog", "procedureName");
                        profileLogTableInfo[db.Connection.Database.ToLower()] = info;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("GetSqlLogHasField 出错", ex);
                    }
                }

                // 自动清除过多的日志
                ClearLogRecords(db, "LogModule.MaxWebLogRecordCount", "weblog");
                ClearLogRecords(db, "LogModule.MaxSqlLogRecordCount", "sqllog");
                ClearLogRecords(db, "LogModule.MaxClientLogRecordCount", "clientlog");
                ClearLogRecords(db, "LogModule.MaxClientInfoRecordCount", "clientinfo");

                // Recorded only after trimming, so trimming happens once per connection string for
                // the life of the process, at its first write.
                logTablesChecked[key] = true;
            }
        }

        /// <summary>
        /// Flags for optional columns in a Profile-type database's weblog and sqllog tables; each
        /// true flag makes the writer fill the matching field.
        /// </summary>
        private class LogTableInfo
        {
            public bool WebLogHasRequestIdField;
            public bool WebLogHasReadNetworkElapsed;
            public bool WebLogHasEndDateTime;
            public bool WebLogHasFormGuid;
            public bool SqlLogHasRequestIdField;
            public bool SqlLogHasConnectElapsedField;
            public bool SqlLogHasProcedureNameField;
        }
        private static IDictionary<string, LogTableInfo> profileLogTableInfo = new Dictionary<string, LogTableInfo>();

        /// <summary>
        /// Looks the column up by name in the syscolumns and sysobjects catalog tables; any
        /// returned row means the column exists.
        /// </summary>
        private static bool GetLogTableHasField(DbHelper db, string tableName, string fieldName)
        {
            db.AddParameter("tableName", tableName);
            db.AddParameter("fieldName", fieldName);
            DataRow row = db.ExecuteFirstRowSQL(@"SELECT a.Name FROM syscolumns a INNER JOIN sysobjects b ON a.ID=b.ID WHERE b.Name=@tableName AND a.Name=@fieldName");
            return row != null;
        }

        /// <summary>
        /// Reads character_maximum_length for the column within the current database's schema. A
        /// column that is not found yields a null scalar, which Convert.ToInt32 turns into 0.
        /// </summary>
        private static int GetFieldLen(DbHelper db, string tableName, string fieldName)
        {
            db.AddParameter("table_schema", db.Connection.Database);
            db.AddParameter("tableName", tableName);
            db.AddParameter("fieldName", fieldName);
            object result = db.ExecuteScalerSQL(@"SELECT character_maximum_length FROM information_schema.COLUMNS WHERE table_schema=@table_schema AND table_name=@tableName AND column_name=@fieldName");
            return Convert.ToInt32(result);
        }

        private static void LogInfo(string info)
        {
            Log.Info("[LM] " + info);
        }

        /// <summary>
        /// 向数据库批量写日志
        /// </summary>
        private static void WriteItems(IList<LogItem> items)
        {
            // Items without their own connection string use this configured one, through a single
            // helper opened for the whole batch with SQL logging switched off.
            string configConnStr = LogQueue.ConnectionString;
            using (DbHelper db = new DbHelper(configConnStr, false, false))
            {
                db.IsLoggingSql = false;
                foreach (LogItem item in items)
                {
                    // 同步简易记录
                    if (item.ConnectionString == null && item is WebLogItem)
                    {
                        WebLogItem webItem = (WebLogItem)item;
                        int userId = GetItemUserID(webItem);
                        // Only session-less web items borrow the connection string last remembered
                        // for their client key. The map is filled in WriteWebLog, so a borrowed
                        // value comes from an earlier item, possibly one from the same batch.
                        if (webItem.SessionId == null && lastConnectionStrings.ContainsKey(userId))
                            item.ConnectionString = (string)lastConnectionStrings[userId];
                    }

                    string conn = item.ConnectionString;
                    // For an empty or configured connection string, table setup errors are caught
                    // and the item is dumped through WriteItemToFile. Other connection strings get
                    // their own helper per item with no such fallback, so a setup failure there
                    // ends the batch in DoWrite's handler. Exceptions from WriteItem itself
                    // propagate on both paths.
                    if (String.IsNullOrEmpty(conn) || conn == configConnStr)
                    {
                        string error = null;
                        try
                        {
                            CheckCreateLogTables(db, configConnStr);
                        }
                        catch (Exception ex)
                        {
                            error = ex.Message;
                        }

                        if (error == null)
                        {
                            WriteItem(db, item);
                        }
                        else
                        {
                            WriteItemToFile(error, item);
                        }
                    }
                    else
                    {
                        using (DbHelper db2 = new DbHelper(conn, false, false))
                        {
                            db2.IsLoggingSql = false;
                            CheckCreateLogTables(db2, conn);
                            WriteItem(db2, item);
                        }
                    }
                }

                // 清空过多的在线记录
                if (debugOnlineClear)
                    Log.Debug("[LM] HasOnlineTable=" + Galbenia.Web.Common.LogModuleDDL.HasOnlineTable);
                // Online rows are purged from the configured database only, and only while batches
                // keep arriving. The purge is skipped until more than 60 000 ms have passed since
                // the last purge or since the writer started.
                if (Galbenia.Web.Common.LogModuleDDL.HasOnlineTable)
                {
                    long t = watch.ElapsedMilliseconds;
                    if (debugOnlineClear)
                        Log.Debug("[LM] t=" + t);
                    if (t > 1000 * 60)
                    {
                        watch.Reset();
                        watch.Start();
                        if (debugOnlineClear)
                            Log.Debug("[LM] OnlineClear");
                        // Removes sessions whose activeTime is more than 20 * 60 = 1200 seconds
                        // old; WriteWebLog refreshes activeTime on Get and Ajax requests.
                        db.ExecuteNonQuerySQL("delete from online where time_to_sec(timediff(now(),activeTime))>" + (20 * 60));
                    }
                }
            }
        }

        private static readonly bool debugOnlineClear = AppSettings.GetBool("LogModule.DebugOnlineClear");

        /// <summary>
        /// Writes the error, with line breaks flattened so it stays on the first line, then one
        /// "[name] value" line per public instance field of primitive type. ConnectionString, nulls
        /// and empty strings are left out. The text goes to Log.Error, not to the database.
        /// </summary>
        private static void WriteItemToFile(string error, LogItem item)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("写日志出错：").Append(error.Replace('\n', ' ')).AppendLine();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            foreach (FieldInfo field in item.GetType().GetFields(flags))
            {
                if (ReflectionUtils.IsPrimitiveType(field.FieldType))
                {
                    string name = field.Name;
                    object value = field.GetValue(item);
                    if (name == "ConnectionString")
                        continue;
                    if (value == null || (value.GetType() == typeof(string) && String.IsNullOrEmpty((string)value)))
                        continue;
                    sb.Append('[').Append(name).Append("] ").Append(value).AppendLine();
                }
            }
            Log.Error(sb.ToString());
        }

        /// <summary>
        /// Dispatches on the item's runtime type; an item of any other type writes nothing but
        /// still incurs the configured delay.
        /// </summary>
        private static void WriteItem(DbHelper db, LogItem item)
        {
            if (item is WebLogItem)
            {
                WriteWebLog((WebLogItem)item, db);
            }
            else if (item is SqlLogItem)
            {
                WriteSqlLog((SqlLogItem)item, db);
            }
            else if (item is ClientSpeedLogItem)
            {
                WriteClientSpeedLog((ClientSpeedLogItem)item, db);
            }
            else if (item is ClientInfoLogItem)
            {
                WriteClientInfoLog((ClientInfoLogItem)item, db);
            }
            if (LogItemWriteDelay > 0)
                Thread.Sleep(LogItemWriteDelay);
        }

        /// <summary>
        /// Client key made from the hash of the IP address, host name and browser string joined
        /// together. Requests from the same machine and browser share a key, and unrelated
        /// combinations can collide.
        /// </summary>
        private static int GetItemUserID(WebLogItem item)
        {
            return ((item.IPAddress + item.HostName + item.Browser).GetHashCode());
        }

        /// <summary>
        /// Builds a weblog row from the item. It first rewrites the URL to the page the request
        /// belongs to and guesses the request type, then refreshes the online session's activeTime
        /// for Get and Ajax requests.
        /// </summary>
        private static void WriteWebLog(WebLogItem item, DbHelper db)
        {
            // 猜请求类型
            RequestType reqType = RequestType.Get;
            int userId = GetItemUserID(item);
            string url = item.Url;
            // R.axd resource fetch. The text after "r=" becomes the decoded params; for example,
            // "r=a%2Fb.js" becomes "a/b.js", and without "r=" the whole value is decoded. The URL
            // is replaced by the client's last text page, or failing that by the referrer's path.
            if (url.EndsWith("/R.axd"))
            {   // 客户端资源
                string r = item.Params;
                int p = r.IndexOf("r=");
                if (p >= 0)
                    r = r.Substring(p + 2); // 去掉参数名
                item.Params = HttpUtility.UrlDecode(r);
                string referrer = item.Referrer;
                if (lastPages.ContainsKey(userId))
                {   // 用用户上次的页面
                    // Once the URL is the page itself, a local or same-server referrer is dropped;
                    // external referrers are kept.
                    item.Url = lastPages[userId].ToString();
                    // 清空 Referrer
                    if (SkipReferrer(referrer, item.Server))
                        item.Referrer = null;
                }
                else if (!String.IsNullOrEmpty(referrer))
                {   // 抠相对的 URL
                    Uri refUri = new Uri(referrer);
                    item.Url = refUri.AbsolutePath;
                    item.Referrer = null;
                }
                reqType = RequestType.Resource;
            }
            else if (url.Contains(cAjax))
            {
                string page, method;
                // The URL becomes the page path from ParseMethodUrl and params become the method
                // name. The exception is the method "js", which is treated as a resource request
                // and keeps the full original URL as params.
                ParseMethodUrl(url, out page, out method);
                item.Url = page;
                bool isQueryResource = (method == "js");
                item.Params = isQueryResource ? url : method;
                reqType = isQueryResource ? RequestType.Resource : RequestType.Ajax;
                item.Referrer = null;
            }
            else
            {
                // Only when the caller left the type unset is a local or same-server referrer
                // shortened to its path; foreign referrers stay whole.
                if (item.RequestType == null)
                {
                    string referrer = item.Referrer;
                    if (SkipReferrer(referrer, item.Server))
                    {
                        Uri refUri = new Uri(referrer);
                        item.Referrer = refUri.AbsolutePath;
                    }
                }

                if (item.ContentType.Contains("text/"))
                    lastPages[userId] = item.Url;
            }

            // Feeds the lookup in WriteItems for later session-less items from the same client.
            if (item.SessionId != null && item.ConnectionString != null)
                lastConnectionStrings[userId] = item.ConnectionString;

            if (item.IsError)
                reqType = RequestType.Error;

            HashObject data = item.Data ?? new HashObject();
            // A type set on the item wins; IsError above changes only the guessed value.
            data["type"] = item.RequestType ?? (int)reqType;
            // Values are written into item.Data itself when it is present, so the item's own
            // object ends up holding the row.
            data["dateTime"] = item.DateTime;
            data["elapsed"] = item.ElapsedMilliseconds;
            data["businessElapsed"] = item.BusinessElapsedMilliseconds;
            data["status"] = item.Status;
            data["url"] = item.Url;
            data["params"] = CheckStr(item.Params, webLogParamsLen);
            data["referrer"] = CheckStr(item.Referrer, 200);
            data["ipAddress"] = item.IPAddress;
            // Loopback addresses are labelled with the machine name instead of an IP lookup. The
            // stored value is "processId|threadId|location", cut to 100 characters.
            string ipLocation = (item.IPAddress != "127.0.0.1") ? IPSearcher.GetIPLocation(item.IPAddress) : Environment.MachineName;
            ipLocation = String.Format("{0}|{1}|{2}", item.ProcessId, item.ThreadId, ipLocation);
            data["ipLocation"] = CheckStr(ipLocation, 100);
            data["browser"] = CheckStr(UserAgent.ParseBrowser(item.Browser), 200);
            LogTableInfo profLogInfo;
            // Optional columns are written only for Profile-type databases whose table info was
            // captured in CheckCreateLogTables; without an entry, none of them are set.
            if (db.DbType == DbType.Profile && profileLogTableInfo.TryGetValue(db.Connection.Database.ToLower(), out profLogInfo) && profLogInfo != null)
            {
                if (profLogInfo.WebLogHasRequestIdField)
                    data["requestId"] = item.RequestId;
                if (profLogInfo.WebLogHasReadNetworkElapsed)
                    data["readNetworkElapsed"] = item.ReadNetworkElapsed;
                if (profLogInfo.WebLogHasEndDateTime)
                    data["endDateTime"] = item.EndDateTime;
                if (profLogInfo.WebLogHasFormGuid)
                    data["formGuid"] = item.FormGuid;
            }
            // 写日志
            db.Insert("webLog", data);

            // 更新在线会话为有效
            if (LogModuleDDL.HasOnlineTable)
            {
                // Resource and Error requests do not count as session activity.
                if ((reqType == RequestType.Get || reqType == RequestType.Ajax) && item.SessionId != null)
                {
                    db.AddParameter("sessionId", item.SessionId);
                    db.ExecuteNonQuerySQL("update online set activeTime=now() where sessionId=@sessionId");
                }
            }
        }

        /// <summary>
        /// Builds sqllog rows. Ajax URLs are split into page and method as in WriteWebLog, with the
        /// method stored as params. A null URL is stored as an empty url and empty params.
        /// </summary>
        private static void WriteSqlLog(SqlLogItem item, DbHelper db)
        {
            // 猜请求类型
            RequestType reqType = RequestType.Get;
            string url = item.Url;
            string action, extParam;
            if (url != null)
            {
                if (url.Contains(cAjax))
                {
                    ParseMethodUrl(url, out action, out extParam);
                    item.Url = action;
                    item.Params = extParam;
                    reqType = RequestType.Ajax;
                }
            }
            else
            {
                item.Url = item.Params = String.Empty;
            }

            HashObject data = item.Data ?? new HashObject();
            data["type"] = item.RequestType ?? (int)reqType;
            data["dateTime"] = item.DateTime;
            data["elapsed"] = item.ElapsedMilliseconds;
            data["url"] = item.Url;
            data["params"] = CheckStr(item.Params, sqlLogParamsLen);
            data["ipAddress"] = item.IPAddress;
            data["executeElapsed"] = item.ExecuteElapsedMilliseconds;
            data["fetchElapsed"] = item.FetchElapsedMilliseconds;
            // Profile-type tables name this column _rowCount.
            data[db.DbType == DbType.Profile ? "_rowCount" : "rowCount"] = item.RowCount;
            data["error"] = CheckStr(item.Error, 400);
            // Sql-type databases get one row with the statement cut to maxSqlLen characters. Other
            // types get one row per segment from StringUtils.SplitByByte, all sharing the same
            // data object, so only _sql differs between the rows.
            if (db.DbType == DbType.Sql)
            {
                data["_sql"] = DbHelper.CheckParameter(CheckStr(item.Sql, maxSqlLen));
                // 写日志
                db.Insert("sqlLog", data);
            }
            else
            {
                LogTableInfo info;
                if (profileLogTableInfo.TryGetValue(db.Connection.Database.ToLower(), out info) && info != null)
                {
                    if (info.SqlLogHasRequestIdField)
                        data["requestId"] = item.RequestId;
                    if (info.SqlLogHasConnectElapsedField)
                        data["connectElapsed"] = item.ConnectElapsedMilliseconds;
                    if (info.SqlLogHasProcedureNameField)
                        data["procedureName"] = item.ProcedureName;
                }
                var segments = StringUtils.SplitByByte(item.Sql, maxSqlLen);
                foreach (var segment in segments)
                {
                    data["_sql"] = DbHelper.CheckParameter(segment);
                    // 写日志
                    db.Insert("sqlLog", data);
                }
            }
        }

        /// <summary>
        /// Client speed items without a title only produce a warning. Sql-type databases are
        /// rejected with InvalidOperationException, which propagates out of WriteItems.
        /// </summary>
        private static void WriteClientSpeedLog(ClientSpeedLogItem item, DbHelper db)
        {
            HashObject itemData = item.Data ?? new HashObject();

            itemData["type"] = item.RequestType;
            itemData["dateTime"] = item.DateTime;
            itemData["clientDateTime"] = item.ClientDateTime;
            itemData["loadElapsed"] = item.LoadElapsed;
            itemData["clientElapsed"] = item.ClientElapsed;
            itemData["clientElapsedUI"] = item.ClientElapsedUI;
            itemData["loadDataElapsed"] = item.LoadDataElapsed;
            itemData["networkElapsed"] = item.NetworkElapsed;
            itemData["receivePackageSize"] = item.ReceivePackageSize;
            itemData["title"] = item.Title;
            itemData["url"] = item.Url;
            itemData["params"] = String.IsNullOrEmpty(item.Params) ? "" : item.Params;
            itemData["ipAddress"] = item.IPAddress;
            itemData["requestId"] = item.RequestId;
            itemData["formGuid"] = item.FormGuid;
            itemData["sendPackageSize"] = item.SendPackageSize;
            itemData["slVersion"] = item.ClientSLVersion;

            if (item.Title == null)
            {
                Log.Warn("当前日志不存在title");
            }
            else
            {
                if (db.DbType == DbType.Sql)
                    throw new InvalidOperationException("暂不支持");
                else
                    db.Insert("clientLog", itemData);
            }
        }

        /// <summary>
        /// Always stored with type 0. Like client speed items, it throws for Sql-type databases.
        /// </summary>
        private static void WriteClientInfoLog(ClientInfoLogItem item, DbHelper db)
        {
            HashObject itemData = item.Data ?? new HashObject();

            itemData["type"] = 0;
            itemData["dateTime"] = item.DateTime;
            itemData["clientDateTime"] = item.ClientDateTime;
            itemData["cpu"] = item.CPU;
            itemData["memory"] = item.Memory;
            itemData["otherInfo"] = item.OtherInfo;
            itemData["os"] = item.Os;
            itemData["slVersion"] = item.SlVersion;
            string logClientSpeed = System.Configuration.ConfigurationManager.AppSettings["LogModule.LogClientSpeed"];

            if (db.DbType == DbType.Sql)
                throw new InvalidOperationException("暂不支持");
            else
                db.Insert("clientInfo", itemData);
        }

        /// <summary>
        /// Keeps at most maxLength characters and passes null through; for example, a 250-character
        /// string with a limit of 200 keeps the first 200.
        /// </summary>
        private static string CheckStr(string str, int maxLength)
        {
            return (str == null || str.Length <= maxLength) ? str : (str.Substring(0, maxLength));
        }

        /// <summary>
        /// True for a non-empty referrer that starts with the item's server value or with a
        /// loopback http origin. Callers then drop or shorten the referrer; the item itself is
        /// still written.
        /// </summary>
        private static bool SkipReferrer(string referrer, string server)
        {
            return !String.IsNullOrEmpty(referrer)
                && (referrer.StartsWith(server) || referrer.StartsWith("http://127.0.0.1") || referrer.StartsWith("http://localhost"));
        }

        /// <summary>
        /// Prints ParseMethodUrl results for sample paths; e.g.
        /// "/Narnia/Narnia.Login.ajax/UserLogin" gives "/Login.gspx UserLogin".
        /// </summary>
        public static void Test()
        {
            string url, method;
            ParseMethodUrl("/Narnia/Narnia/Narnia.Assistant.DateBox.ajax/saveStatus", out url, out method);
            Console.WriteLine(url + " " + method);

            ParseMethodUrl("/Narnia/Narnia.Login.ajax/UserLogin", out url, out method);
            Console.WriteLine(url + " " + method);

            ParseMethodUrl("/Narnia/Narnia.Main.ajax/CheckGoodsStockAlerm", out url, out method);
            Console.WriteLine(url + " " + method);
        }

        /// <summary>
        /// Turns an ajax path into a page path and a method name. Tracing the example below: after
        /// ".ajax" is removed, the segments are "", "NarniaProject", "Narnia",
        /// "Narnia.Assistant_DateBox" and "saveStatus". The method is the last segment, and the
        /// page segment becomes "Narnia/Assistant_DateBox.gspx". The length of the virtual
        /// directory segment (6 for "Narnia") is cut from its front, and with five or more segments
        /// the fourth-from-last is prefixed, giving "/NarniaProject/Assistant_DateBox.gspx".
        /// </summary>
        private static void ParseMethodUrl(string methodUrl, out string url, out string method)
        {
            // 例如 /NarniaProject/Narnia/Narnia.Assistant_DateBox.ajax/saveStatus
            methodUrl = methodUrl.Replace(cAjax, String.Empty);
            string[] segments = methodUrl.Split('/');
            int count = segments.Length;
            method = segments[count - 1];
            url = segments[count - 2].Replace('.', '/') + ".gspx";
            string virtualDir = segments[count - 3];
            url = url.Substring(virtualDir.Length);
            if (count >= 5)
                url = '/' + segments[count - 4] + url;
        }

        /// <summary>
        /// Deletes the oldest dated GalbeniaLog files in the application's data folder. Files whose
        /// text after the last dot is not "txt" count as dated and are ordered by that suffix as a
        /// string, which matches date order for fixed-width numeric suffixes. The delete count is
        /// based on all matching files.
        /// </summary>
        private static void ClearGalbeniaLogFile(int maxGalbeniaLogFileCount)
        {
            // 读取以 GalbeniaLog 开头的文件，并根据日期排序，然后删掉最开始的
            // 如 GalbeniaLog.txt.20140912
            string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            string[] logFiles = Directory.GetFiles(dataDir, "GalbeniaLog*");
            int fileCount = logFiles.Length;
            // With zero or one matching file there is nothing to delete.
            if (logFiles.Length <= 1)
                return;
            List<FileInfo> fileList = new List<FileInfo>(fileCount);
            foreach (string file in logFiles)
            {
                int dotPos = file.LastIndexOf('.');
                string date = (dotPos > 0) ? file.Substring(dotPos + 1) : null;
                if (!string.IsNullOrEmpty(date) && date.ToLower() != "txt")
                {
                    FileInfo finfo = new FileInfo();
                    finfo.File = file;
                    finfo.Date = date;
                    fileList.Add(finfo);
                }
            }
            fileList.Sort((FileInfo info1, FileInfo info2) =>
            {
                return string.Compare(info1.Date, info2.Date);
            });
            int deleteCount = 0;
            // Keeps maxGalbeniaLogFileCount dated files plus GalbeniaLog.txt. Example:
            // GalbeniaLog.txt and 9 dated files with a maximum of 5 gives 10 - 5 - 1 = 4 deletions,
            // the 4 oldest.
            for (int i = 0; i < fileCount - maxGalbeniaLogFileCount - 1/* 保留 GalbeniaLog.txt */; i++)
            {
                string file = fileList[i].File;
                File.Delete(file);
                deleteCount++;
            }
            if (deleteCount > 0)
                LogInfo("删除 " + deleteCount + " 个 GalbeniaLog.txt.*");
        }

        /// <summary>
        /// Pairs a log file path with its suffix after the last dot; inside LogWriter this nested
        /// type hides System.IO.FileInfo.
        /// </summary>
        private class FileInfo
        {
            public string File;
            public string Date;
        }

        /// <summary>
        /// Reads the configured cap for a table and trims the table when the cap is positive. Any
        /// failure, including reading the setting, is logged and swallowed so table setup can
        /// continue.
        /// </summary>
        private static void ClearLogRecords(DbHelper db, string configName, string tableName)
        {
            int maxRecordCount = 0;
            try
            {
                maxRecordCount = AppSettings.GetInt(configName);
                if (maxRecordCount > 0)
                {
                    DoClearLogRecords(db, maxRecordCount, tableName);
                }
            }
            catch (Exception ex)
            {
                Log.Error("清除 " + tableName + " 失败，" + configName + "=" + maxRecordCount, ex);
            }
        }

        /// <summary>
        /// Trims by id rather than by count: every row with id at or below maxId - maxRecordCount
        /// is deleted. For example, max(id) 150000 with a cap of 100000 deletes ids up to 50000,
        /// while max(id) 80000 deletes nothing.
        /// </summary>
        private static void DoClearLogRecords(DbHelper db, int maxRecordCount, string tableName)
        {
            // 大于 maxRecordCount 记录则删除早先的记录
            int maxId = db.ExecuteIntSQL("select max(id) from " + tableName);
            int minId = maxId - maxRecordCount;
            if (minId <= 0)
                return;
            db.CommandTimeout = 600;
            // Once ids have reached Int32.MaxValue, the table is emptied outright instead of being
            // deleted by range.
            if (maxId >= Int32.MaxValue)
            {
                db.ExecuteNonQuerySQL("truncate table " + tableName);
                LogInfo(String.Format("{0}.{1} 清空了所有数据", db.Connection.Database, tableName));
            }
            else
            {
                int count = db.ExecuteNonQuerySQL("delete from " + tableName + " where id<=" + minId);
                LogInfo(String.Format("{0}.{1} 清除了 id<= {2} 的记录 {3} 条，max(id)={4}，maxRecordCount={5}", db.Connection.Database, tableName, minId, count, maxId, maxRecordCount));
            }
        }

        /// <summary>
        /// Stored as the type column of weblog and sqllog rows.
        /// </summary>
        private enum RequestType
        {
            Get = 0,
            Resource = 1,
            Ajax = 2,
            Error = 3,
        }
    }
}
