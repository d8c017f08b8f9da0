/*
 * Drains the shared LogQueue on one background thread and stores each log item. It either hands
 * web and SQL entries to a pluggable LogManager or writes rows into log tables on the main or a
 * per-item database through DbHelper. The static constructor starts the thread. DoWrite waits on
 * the queue's handle, takes everything queued under a lock, and passes it to WriteItems.
 * WriteItems checks and trims the tables once per connection string, dispatches by item type and,
 * when batching is configured, flushes multi-row inserts at the end. Request URLs are normalized
 * before storage, and each client's last page and connection string persist across passes in
 * synchronized hashtables; failing to prepare the main database's log tables turns database
 * logging off and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.IO;
using Galbenia.Common;
using Galbenia.Logging;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Script.Internal;
using AppSettings = Galbenia.Web.Script.AppSettings;
using DbType = Galbenia.Web.Script.DbType;

namespace Galbenia.Web.Handlers
{
    internal static class LogWriter
    {
        /// <summary>
        /// Marker found in service-method URLs; ParseMethodUrl strips it, and web or SQL items
        /// whose URL contains it are treated as method calls.
        /// </summary>
        private const string cAjax = ".ajax";
        /// <summary>
        /// Created and started in the static constructor; DoWrite loops while it is alive and
        /// aborts it after a main-database failure.
        /// </summary>
        private static Thread writeThread = null;
        /// <summary>
        /// sessionId (可能为 ip+host+browser) => last page
        /// </summary>
        private static Hashtable lastPages = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// sessionId (可能为 ip+host+browser) => last connection
        /// </summary>
        private static Hashtable lastConnectionStrings = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 当前日志管理器
        /// </summary>
        public static ILogManager LogManager { get; set; }

        /// <summary>
        /// 最大支持 LogItemSql 长度
        /// </summary>
        private static int maxSqlLen = 2000;
        /// <summary>
        /// Column widths used to truncate web and SQL params. They start at 200 and, like
        /// maxSqlLen, are replaced by the real widths read from a MySQL log database, so they are
        /// process-wide and reflect the last MySQL database checked.
        /// </summary>
        private static int webLogParamsLen = 200;
        private static int sqlLogParamsLen = 200;
        /// <summary>
        /// 批量写日志的日志个数
        /// </summary>
        private static readonly int maxInsertCount = AppSettings.GetInt("LogModule.BatchInsertCount", 1);

        /// <summary>
        /// Rows waiting for BatchWriteItems when maxInsertCount is above 1. Both are plain lists
        /// filled and emptied on the writer thread, and DoWrite clears them after any failure so a
        /// failed batch is not retried.
        /// </summary>
        private static IList<HashObject> batchWebLogDataList = new List<HashObject>();
        private static IList<HashObject> batchSqlLogDataList = new List<HashObject>();
        /// <summary>
        /// Pause after each non-batched item and after every batch flush; when not positive, only
        /// the batch flush sleeps, for 1000 ms.
        /// </summary>
        private static readonly int LogItemWriteDelay = AppSettings.GetInt("LogModule.LogItemWriteDelay");

        /// <summary>
        /// Runs on first use of LogWriter: starts the lowest-priority background writer, marks the
        /// log module started on LogQueue, and installs the client speed and info loggers in
        /// Settings.
        /// </summary>
        static LogWriter()
        {
            writeThread = new Thread(DoWrite);
            writeThread.Priority = ThreadPriority.Lowest;
            writeThread.IsBackground = true;
            writeThread.Start();
            LogQueue.LogModuleStarted = true;
            LogInfo("LogWriter 启动");

            Settings.ClientSpeedLogger = new ClientSpeedLogger();
            Settings.ClientInfoLogger = new ClientInfoLogger();
        }

        /// <summary>
        /// Has no body; calling it forces the static constructor to run, which starts the writer
        /// thread, and later calls do nothing.
        /// </summary>
        internal static void Start()
        {
        }

        /// <summary>
        /// Started in DoWrite and restarted whenever WriteItems clears timed-out online users, so
        /// it measures time since the last cleanup.
        /// </summary>
        private static Stopwatch watch;
        /// <summary>
        /// 是否已检查日志的数据库表
        /// </summary>
        private static Hashtable logTablesChecked = new Hashtable();

        /// <summary>
        /// 新版本的日志表字段视图
        /// </summary>
        private class LogTableInfo
        {
            /// <summary>
            /// Each flag records whether an optional column exists in the SQL Server weblog or
            /// sqllog table; the write methods add the matching value only when its flag is set, so
            /// tables without those columns still accept inserts.
            /// </summary>
            public bool WebLogHasRequestIdField;
            public bool WebLogHasReadNetworkElapsed;
            public bool WebLogHasEndDateTime;
            public bool WebLogHasFormGuid;
            public bool SqlLogHasRequestIdField;
            public bool SqlLogHasConnectElapsedField;
            public bool SqlLogHasProcedureNameField;
        }
        /// <summary>
        /// 数据库记录新版本的日志表字段视图
        /// </summary>
        private static IDictionary<string, LogTableInfo> profileLogTableInfo = new Dictionary<string, LogTableInfo>();

        /// <summary>
        /// Writer-thread body. Before looping it prunes old GalbeniaLog files when a positive
        /// maximum is configured, only logging errors. Each pass waits for the queue's signal,
        /// moves every queued item into a local list under the queue's monitor, and then writes
        /// that list outside the lock.
        /// </summary>
        private static void DoWrite()
        {
            LogInfo("LogWriter 开始");

            int maxGalbeniaLogFileCount = 0;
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
                Galbenia.Logging.Log.Error("清除 GalbeniaLog 文件失败，MaxGalbeniaLogFileCount=" + maxGalbeniaLogFileCount, ex);
            }

            watch = Stopwatch.StartNew();
            IList<LogItem> items;
            while (writeThread.IsAlive)
            {
                // Reset comes before the drain, so a signal raised while items are being taken out
                // stays set for the next pass.
                LogQueue.WaitHandle.WaitOne();
                LogQueue.WaitHandle.Reset();
                items = new List<LogItem>();
                bool lockTaken = false;
                try
                {
                    // The lockTaken flag makes the finally block call Exit only if the monitor was
                    // actually acquired.
                    Monitor.Enter(LogQueue.Queue, ref lockTaken);
                    while (LogQueue.Queue.Count > 0)
                    {
                        items.Add(LogQueue.Queue.Dequeue());
                    }
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(LogQueue.Queue);
                }

                try
                {
                    // With a LogManager set, only SQL and web items are passed on, each without a
                    // DbHelper so they go straight to the manager; other item types are dropped,
                    // and continue skips the database path.
                    if (LogManager != null)
                    {
                        foreach (LogItem item in items)
                        {
                            if (item is SqlLogItem)
                            {
                                WriteSqlLog((SqlLogItem)item);
                            }
                            else if (item is WebLogItem)
                            {
                                WriteWebLog((WebLogItem)item);
                            }
                        }
                        continue;
                    }
                    WriteItems(items);
                }
                catch (Exception ex)
                {
                    // Matches the exception WriteItems throws when the main database's log tables
                    // cannot be checked or created: database logging is switched off on LogQueue
                    // and this thread aborts itself. Other errors are logged and the loop goes on,
                    // but the remaining items of this pass are not written.
                    if (ex.Message.Contains("数据库"))
                    {
                        LogQueue.LogDbEnabled = false;
                        writeThread.Abort();
                    }
                    batchSqlLogDataList.Clear();
                    batchWebLogDataList.Clear();
                    Galbenia.Logging.Log.Error("写日志出错", ex);
                }
            }
        }

        /// <summary>
        /// Turns on debug traces of the online-user cleanup in WriteItems.
        /// </summary>
        private static readonly bool debugOnlineClear = AppSettings.GetBool("LogModule.DebugOnlineClear");

        #region 私有方法

        /// <summary>
        /// 检查并创建日志数据库表（包括分析器数据）
        /// </summary>
        /// <param name="connectionString"></param>
        private static void CheckCreateLogTables(DbHelper db, string connectionString)
        {
            // Checked once per lowercased connection string; the flag is set only after every
            // step, so if table creation throws, the next item for that connection tries again.
            string dbName = connectionString.ToLower();
            if (logTablesChecked[dbName] == null)
            {
                LogModuleDDL.CheckCreateLogTables(db);

                // MySQL: the real widths of the sql and params columns replace the truncation
                // limits; assignments made before a failing lookup stay in effect.
                if (db.DbType == DbType.MySql)
                {
                    try
                    {
                        maxSqlLen = GetFieldLen(db, "sqllog", "_sql");
                        webLogParamsLen = GetFieldLen(db, "weblog", "params");
                        sqlLogParamsLen = GetFieldLen(db, "sqllog", "params");
                    }
                    catch (Exception ex)
                    {
                        Galbenia.Logging.Log.Error("GetFieldLen 出错", ex);
                    }
                }
                else if (db.DbType == DbType.MsSql)
                {
                    // SQL Server: probes each optional column and caches the result by lowercased
                    // database name, the key WriteWebLog and WriteSqlLog look up; if a probe
                    // throws, no entry is stored and the optional columns are left out.
                    try
                    {
                        LogTableInfo logTableInfo = new LogTableInfo()
                        {
                            WebLogHasRequestIdField = GetLogTableHasField(db, "weblog", "requestId"),
                            WebLogHasReadNetworkElapsed = GetLogTableHasField(db, "weblog", "readNetworkElapsed"),
                            WebLogHasEndDateTime = GetLogTableHasField(db, "weblog", "endDateTime"),
                            WebLogHasFormGuid = GetLogTableHasField(db, "weblog", "formGuid"),
                            SqlLogHasRequestIdField = GetLogTableHasField(db, "sqllog", "requestId"),
                            SqlLogHasConnectElapsedField = GetLogTableHasField(db, "sqllog", "connectElapsed"),
                            SqlLogHasProcedureNameField = GetLogTableHasField(db, "sqllog", "procedureName"),
                        };
                        profileLogTableInfo[db.Connection.Database.ToLower()] = logTableInfo;
                    }
                    catch (Exception ex)
                    {
                        Galbenia.Logging.Log.Error("GetSqlLogHasField 出错", ex);
                    }
                }

                // Trims each table to its configured maximum; ClearLogRecords logs its own errors,
                // so a failed trim does not keep the check from being marked done.
                ClearLogRecords(db, "LogModule.MaxWebLogRecordCount", "weblog");
                ClearLogRecords(db, "LogModule.MaxSqlLogRecordCount", "sqllog");
                ClearLogRecords(db, "LogModule.MaxClientLogRecordCount", "clientlog");
                ClearLogRecords(db, "LogModule.MaxClientInfoRecordCount", "clientinfo");

                logTablesChecked[dbName] = true;
            }
        }

        /// <summary>
        /// Queries the SQL Server system catalog for a column of that name in an object of that
        /// name; any returned row means the column exists.
        /// </summary>
        private static bool GetLogTableHasField(DbHelper db, string tableName, string fieldName)
        {
            db.AddParameter("tableName", tableName);
            db.AddParameter("fieldName", fieldName);
            DataRow row = db.ExecuteFirstRowSQL(
                "SELECT a.Name FROM syscolumns a INNER JOIN sysobjects b ON a.ID=b.ID WHERE b.Name=@tableName AND a.Name=@fieldName");
            return row != null;
        }

        /// <summary>
        /// Reads character_maximum_length from information_schema for the given table and column in
        /// the connection's current database.
        /// </summary>
        private static int GetFieldLen(DbHelper db, string tableName, string fieldName)
        {
            db.AddParameter("table_schema", db.Connection.Database);
            db.AddParameter("tableName", tableName);
            db.AddParameter("fieldName", fieldName);
            object value = db.ExecuteScalerSQL(
                "SELECT character_maximum_length FROM information_schema.COLUMNS WHERE table_schema=@table_schema AND table_name=@tableName AND column_name=@fieldName");
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Prefixes [LM] so module messages can be picked out of the general log.
        /// </summary>
        private static void LogInfo(string info)
        {
            Galbenia.Logging.Log.Info("[LM] " + info);
        }

        /// <summary>
        /// Writes one drained set through a DbHelper on LogQueue.ConnectionString, opened once for
        /// the whole set. Items with no connection string or the default one are written on it,
        /// batched when maxInsertCount is above 1; items naming another connection get their own
        /// short-lived DbHelper and are never batched.
        /// </summary>
        private static void WriteItems(IList<LogItem> items)
        {
            string defaultConnectionString = LogQueue.ConnectionString;
            using (DbHelper db = new DbHelper(defaultConnectionString, false, false))
            {
                db.IsLoggingSql = false;

                #region 遍历日志项

                foreach (LogItem item in items)
                {
                    // A web item with no connection string and no session borrows the connection
                    // string last recorded for the same client hash by an earlier item that had a
                    // session.
                    if (item.ConnectionString == null && item is WebLogItem)
                    {
                        WebLogItem webLogItem = (WebLogItem)item;
                        int userID = GetItemUserID(webLogItem);
                        if (webLogItem.SessionId == null && lastConnectionStrings.ContainsKey(userID))
                        {
                            webLogItem.ConnectionString = (string)lastConnectionStrings[userID];
                        }
                    }

                    string connectionString = item.ConnectionString;
                    if (string.IsNullOrEmpty(connectionString) || connectionString == defaultConnectionString)
                    {
                        // 主数据库
                        string error = null;
                        // If the main log tables cannot be prepared, the item goes to the error
                        // log through WriteItemToFile and the exception DoWrite recognizes is
                        // thrown, ending database logging.
                        try
                        {
                            CheckCreateLogTables(db, defaultConnectionString);
                        }
                        catch (Exception ex)
                        {
                            error = ex.Message;
                        }

                        if (error == null)
                        {
                            WriteItem(db, item, maxInsertCount > 1);
                        }
                        else
                        {
                            WriteItemToFile(error, item);
                            throw new Exception("数据库异常");
                        }
                    }
                    else
                    {
                        // 外部数据库
                        DbHelper extDB = new DbHelper(connectionString, false, false);
                        // Errors on an external database are swallowed, so one bad connection
                        // string loses only that item.
                        using (extDB)
                        {
                            extDB.IsLoggingSql = false;
                            try
                            {
                                CheckCreateLogTables(extDB, connectionString);
                                WriteItem(extDB, item, false);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                #endregion

                // Flushes the rows collected during this pass; with maxInsertCount of 1 every item
                // was already inserted directly.
                if (maxInsertCount > 1)
                {
                    BatchWriteItems(db);
                }

                if (debugOnlineClear)
                {
                    Galbenia.Logging.Log.Debug("[LM] HasOnlineTable=" + LogModuleDDL.HasOnlineTable);
                }

                // At most once a minute (elapsed over 60000 ms) ClearTimeOut(1200) is called on
                // the online user manager and the stopwatch restarts.
                if (LogModuleDDL.HasOnlineTable)
                {
                    long t = watch.ElapsedMilliseconds;
                    if (debugOnlineClear)
                    {
                        Galbenia.Logging.Log.Debug("[LM] t=" + t);
                    }
                    if (t > 60000)
                    {
                        watch.Reset();
                        watch.Start();
                        if (debugOnlineClear)
                        {
                            Galbenia.Logging.Log.Debug("[LM] OnlineClear");
                        }
                        OnlineUserManager.CustomOnlineUserManager.ClearTimeOut(1200);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the error and the item's public primitive fields to the general error log, one
        /// "[name] value" line each. ConnectionString, null values and empty strings are left out,
        /// and newlines in the error become spaces so it stays on the first line.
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
                    if (name != "ConnectionString" && value != null)
                    {
                        if (value.GetType() != typeof(string) || !string.IsNullOrEmpty((string)value))
                        {
                            sb.Append('[').Append(name).Append("] ").Append(value).AppendLine();
                        }
                    }
                }
            }
            Galbenia.Logging.Log.Error(sb.ToString());
        }

        /// <summary>
        /// 写 log 项 
        /// </summary>
        /// <param name="db"></param>
        /// <param name="item">日志项</param>
        /// <param name="isBatch">是否批量写日志</param>
        private static void WriteItem(DbHelper db, LogItem item, bool isBatch)
        {
            // Dispatches on the runtime type; an item of any other type writes nothing but still
            // incurs the per-item delay.
            if (item is WebLogItem)
            {
                WriteWebLog((WebLogItem)item, db, isBatch);
            }
            else if (item is SqlLogItem)
            {
                WriteSqlLog((SqlLogItem)item, db, isBatch);
            }
            else if (item is ClientSpeedLogItem)
            {
                // Client speed, client info and explain items are always inserted directly, even
                // in batch mode.
                WriteClientSpeedLog((ClientSpeedLogItem)item, db);
            }
            else if (item is ClientInfoLogItem)
            {
                WriteClientInfoLog((ClientInfoLogItem)item, db);
            }
            else if (item is ExplainLogItem)
            {
                SaveExplainLog((ExplainLogItem)item, db);
            }

            // In batch mode the pause happens once in BatchWriteItems instead of after every item.
            if (!isBatch && LogItemWriteDelay > 0)
            {
                Thread.Sleep(LogItemWriteDelay);
            }
        }

        /// <summary>
        /// Sends the queued SQL rows, then the web rows, as multi-row INSERT statements of up to
        /// maxInsertCount rows. Example with maxInsertCount 3 and 7 rows: rows 1-3 run when the
        /// counter hits 3, rows 4-6 likewise, and row 7 runs alone when the success counter reaches
        /// the list count. Columns come from each list's first row only, so every row in a list
        /// must carry the same keys in the same order.
        /// </summary>
        private static void BatchWriteItems(DbHelper db)
        {
            StringBuilder sb = new StringBuilder();
            string strTmpInsert = "";
            int insertItemCount = 0;
            int sucessItemCount = 0;

            if (batchSqlLogDataList.Count > 0)
            {
                HashObject firstData = batchSqlLogDataList[0];
                strTmpInsert = GetInsertTemplate(firstData, "sqllog");
                sb.Append(strTmpInsert);
            }
            for (int i = 0; i < batchSqlLogDataList.Count; i++)
            {
                HashObject data = batchSqlLogDataList[i];
                if (insertItemCount > 0)
                {
                    sb.Append(",");
                }
                // Parameter names restart at p0_ for each statement because insertItemCount
                // returns to 0 after every execution.
                sb.Append(AddDataParameters(db, data, insertItemCount));
                insertItemCount++;
                sucessItemCount++;
                if (sucessItemCount == batchSqlLogDataList.Count)
                {
                    db.ExecuteNonQuerySQL(sb.ToString());
                }
                else if (insertItemCount == maxInsertCount)
                {
                    db.ExecuteNonQuerySQL(sb.ToString());
                    insertItemCount = 0;
                    sb.Remove(0, sb.Length);
                    sb.Append(strTmpInsert);
                }
            }

            // Reset so the web rows start a fresh statement and parameter numbering.
            insertItemCount = 0;
            sucessItemCount = 0;
            strTmpInsert = "";
            sb.Remove(0, sb.Length);

            if (batchWebLogDataList.Count > 0)
            {
                HashObject firstData = batchWebLogDataList[0];
                strTmpInsert = GetInsertTemplate(firstData, "weblog");
                sb.Append(strTmpInsert);
            }
            for (int i = 0; i < batchWebLogDataList.Count; i++)
            {
                HashObject data = batchWebLogDataList[i];
                if (insertItemCount > 0)
                {
                    sb.Append(",");
                }
                sb.Append(AddDataParameters(db, data, insertItemCount));
                insertItemCount++;
                sucessItemCount++;
                if (sucessItemCount == batchWebLogDataList.Count)
                {
                    db.ExecuteNonQuerySQL(sb.ToString());
                }
                else if (insertItemCount == maxInsertCount)
                {
                    db.ExecuteNonQuerySQL(sb.ToString());
                    insertItemCount = 0;
                    sb.Remove(0, sb.Length);
                    sb.Append(strTmpInsert);
                }
            }
            // The lists are emptied here only when every statement succeeded; if one throws,
            // DoWrite clears them instead.
            batchSqlLogDataList.Clear();
            batchWebLogDataList.Clear();
            
            // Runs on every pass with batching on, even if nothing was queued: LogItemWriteDelay
            // when positive, otherwise 1000 ms.
            if (LogItemWriteDelay > 0)
            {
                Thread.Sleep(LogItemWriteDelay);
            }
            else
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Session fields are removed here and appended after the other keys in LogSessionFieldList
        /// order. AddDataParameters and GetDataValues put the values in that same order, so the two
        /// must change together. This removes the session fields from a copy, not from the passed object.
        /// </summary>
        private static string GetInsertTemplate(HashObject data, string tableName)
        {
            data = (HashObject)data.Clone();
            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                if (data.ContainsKey(logSessionField))
                {
                    data.Remove(logSessionField);
                }
            }
            string[] keys = new string[data.Count];
            data.Keys.CopyTo(keys, 0);
            List<string> allKeys = new List<string>(keys);

            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                allKeys.Add(logSessionField);
            }
            // Example: keys url and elapsed, with a session field list holding only s, give
            // "insert into sqllog (url,elapsed,s) values ", to which each row's parameter group is
            // appended.
            return string.Format("insert into {0} ({1}) values ", tableName, string.Join(",", allKeys.ToArray()));
        }

        private static string AddDataParameters(DbHelper db, HashObject data, int rowIndex)
        {
            IDictionary<string, object> sessionFieldData = new Dictionary<string, object>();
            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                if (data.ContainsKey(logSessionField))
                {
                    sessionFieldData.Add(logSessionField, data[logSessionField]);
                    data.Remove(logSessionField);
                }
            }

            HashObject myData = (HashObject)data.Clone();

            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                object sessionValue;
                myData.Add(logSessionField, sessionFieldData.TryGetValue(logSessionField, out sessionValue) ? sessionValue : 0);
            }

            int i = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            foreach (var val in myData.Values)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                string name = "p" + rowIndex + "_" + i;
                i++;
                object value = DBNull.Value;
                if (val != null && !DBNull.Value.Equals(val))
                {
                    Type t = val.GetType();
                    if (t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal) || t == typeof(int)
                        || t == typeof(long) || t == typeof(ulong) || t == typeof(double) || t == typeof(short))
                    {
                        value = val;
                    }
                }
                db.AddParameter(name, value);
                sb.Append('@').Append(name);
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Renders a row as a literal value list instead of parameters, with the same session field
        /// reordering, defaults and removal from the passed row as AddDataParameters. Null, DBNull
        /// and values of unlisted types become null; numbers are written as is; strings and
        /// DateTime values are quoted after ToString.
        /// </summary>
        private static string GetDataValues(HashObject data, bool isMySql)
        {
            IDictionary<string, object> sessionFieldData = new Dictionary<string, object>();
            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                if (data.ContainsKey(logSessionField))
                {
                    sessionFieldData.Add(logSessionField, data[logSessionField]);
                    data.Remove(logSessionField);
                }
            }

            HashObject myData = (HashObject)data.Clone();

            foreach (string logSessionField in LogQueue.LogSessionFieldList)
            {
                if (sessionFieldData.ContainsKey(logSessionField))
                {
                    myData.Add(logSessionField, sessionFieldData[logSessionField]);
                }
                else
                {
                    myData.Add(logSessionField, 0);
                }
            }

            int i = 0;
            StringBuilder sb = new StringBuilder();
            ICollection valueCollection = myData.Values;
            sb.Append("(");
            foreach (var val in valueCollection)
            {
                #region forint
                if (i > 0)
                {
                    sb.Append(",");
                }
                i++;
                if (val == null || DBNull.Value.Equals(val))
                {
                    sb.Append("null");
                }
                else
                {
                    Type t = val.GetType();
                    if (t == typeof(string) || t == typeof(DateTime))
                    {
                        string str = val.ToString();
                        // Single quotes are replaced by the typographic ’ so the value holds no '
                        // that would end the literal; MySQL also gets backslashes doubled because
                        // it reads them as escapes.
                        str = str.Replace("'", "’");
                        if (isMySql)
                        {
                            str = str.Replace("\\", "\\\\");
                        }
                        sb.AppendFormat("'{0}'", str);
                    }
                    else if (t == typeof(decimal) || t == typeof(int) || t == typeof(long)
                        || t == typeof(ulong) || t == typeof(double) || t == typeof(short))
                    {
                        // StringBuilder.Append goes through ToString, so doubles and decimals
                        // follow the current culture's number format.
                        sb.Append(val);
                    }
                    else
                    {
                        sb.Append("null");
                    }
                }
                #endregion
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Values stored in the type column: Get 0, Resource 1, Ajax 2, Error 3, unless the item
        /// carries its own RequestType.
        /// </summary>
        private enum RequestType : int
        {
            Get,
            Resource,
            Ajax,

            /// <summary>
            /// 出错 (需和服务器端一致)
            /// </summary>
            Error = 3,
        }

        /// <summary>
        /// Client key for lastPages and lastConnectionStrings: the string hash of IP address, host
        /// name and browser joined; clients whose joined strings hash alike share entries.
        /// </summary>
        private static int GetItemUserID(WebLogItem item)
        {
            return (item.IPAddress + item.HostName + item.Browser).GetHashCode();
        }

        /// <summary>
        /// Normalizes a web item, maps it to column values and passes the row to the LogManager,
        /// the batch list or a direct insert. R.axd resource requests are rewritten to look like a
        /// request from the client's last text page, method URLs are reduced to page and method,
        /// and ordinary text responses update the remembered last page.
        /// </summary>
        private static void WriteWebLog(WebLogItem item, DbHelper db = null, bool isBatch = true)
        {
            RequestType reqType = RequestType.Get;

            int userID = GetItemUserID(item);
            string url = item.Url;
            // R.axd: params keep only what follows the first "r=" and are URL-decoded, e.g.
            // a=1&r=%2Fx gives /x.
            if (url.EndsWith("/R.axd"))
            {
                string urlParams = item.Params;
                int onIndex = urlParams.IndexOf("r=");
                if (onIndex >= 0)
                {
                    urlParams = urlParams.Substring(onIndex + 2);
                }
                item.Params = HttpUtility.UrlDecode(urlParams);

                string referrer = item.Referrer;
                // Known client: the URL becomes its last page, and a same-server or local referrer
                // is dropped. Unknown client: the URL becomes the referrer's path and the referrer
                // is dropped.
                if (lastPages.ContainsKey(userID))
                {
                    item.Url = (string)lastPages[userID];
                    if (SkipReferrer(referrer, item.Server))
                    {
                        item.Referrer = null;
                    }
                }
                else if (!string.IsNullOrEmpty(referrer))
                {
                    Uri uri = new Uri(referrer);
                    item.Url = uri.AbsolutePath;
                    item.Referrer = null;
                }

                reqType = RequestType.Resource;
            }
            else if (url.Contains(cAjax))
            {
                string methodUrl, methodName;
                ParseMethodUrl(url, out methodUrl, out methodName);
                item.Url = methodUrl;
                // A method name of js marks a request for the method list script, logged as a
                // resource with the full URL as params.
                bool isJsMethodList = methodName == "js";
                item.Params = isJsMethodList ? url : methodName;
                reqType = isJsMethodList ? RequestType.Resource : RequestType.Ajax;
                item.Referrer = null;
            }
            else
            {
                if (item.RequestType == null)
                {
                    string referrer = item.Referrer;
                    if (SkipReferrer(referrer, item.Server))
                    {
                        Uri uri = new Uri(referrer);
                        item.Referrer = uri.AbsolutePath;
                    }
                }

                // Only responses with a text/ content type are remembered as the client's last
                // page, so later R.axd requests are attributed to that page.
                if (item.ContentType.Contains("text/"))
                {
                    lastPages[userID] = item.Url;
                }
            }

            // Connection strings are remembered only from items with a session; WriteItems uses
            // them for sessionless items from the same client.
            if (item.SessionId != null && item.ConnectionString != null)
            {
                lastConnectionStrings[userID] = item.ConnectionString;
            }

            if (item.IsError)
            {
                reqType = RequestType.Error;
            }

            HashObject data = item.Data != null ? item.Data : new HashObject();
            // An explicit RequestType on the item wins over the derived one, including Error.
            data["type"] = (int?)item.RequestType ?? (int)reqType;
            data["dateTime"] = item.DateTime;
            data["elapsed"] = item.ElapsedMilliseconds;
            data["businessElapsed"] = item.BusinessElapsedMilliseconds;
            data["status"] = item.Status;
            data["url"] = item.Url;
            data["params"] = CheckStr(item.Params, webLogParamsLen);
            data["referrer"] = CheckStr(item.Referrer, 200);
            data["ipAddress"] = item.IPAddress;
            // Local requests record the machine name instead of an IP lookup; the stored value
            // joins process id, thread id and location with |, e.g. 1234|7|location, cut to 100
            // characters.
            string ipLocation = item.IPAddress == "127.0.0.1" ? Environment.MachineName : IPSearcher.GetIPLocation(item.IPAddress);
            ipLocation = $"{item.ProcessId}|{item.ThreadId}|{ipLocation}";
            data["ipLocation"] = CheckStr(ipLocation, 100);
            data["browser"] = CheckStr(UserAgent.ParseBrowser(item.Browser), 200);

            // The LogManager receives the row without the optional SQL Server columns; with no
            // manager and no db the row is dropped.
            if (LogManager != null)
            {
                LogManager.WriteWebLog(data);
                return;
            }
            if (db == null)
            {
                return;
            }

            LogTableInfo logTableInfo;
            // Optional columns are added only for SQL Server databases whose probe found them;
            // with no cached entry, none are added.
            if (db.DbType == DbType.MsSql && profileLogTableInfo.TryGetValue(db.Connection.Database.ToLower(), out logTableInfo) && logTableInfo != null)
            {
                if (logTableInfo.WebLogHasRequestIdField)
                {
                    data["requestId"] = item.RequestId;
                }
                if (logTableInfo.WebLogHasReadNetworkElapsed)
                {
                    data["readNetworkElapsed"] = item.ReadNetworkElapsed;
                }
                if (logTableInfo.WebLogHasEndDateTime)
                {
                    data["endDateTime"] = item.EndDateTime;
                }
                if (logTableInfo.WebLogHasFormGuid)
                {
                    data["formGuid"] = item.FormGuid;
                }
            }


            if (isBatch)
            {
                batchWebLogDataList.Add(data);
            }
            else
            {
               
                db.Insert("webLog", data);
            }

            // Only page and Ajax requests with a session refresh the online user's active time.
            // The check uses the derived type, not item.RequestType, so resources and errors never
            // count.
            if (LogModuleDDL.HasOnlineTable)
            {
                if (reqType == RequestType.Get || reqType == RequestType.Ajax)
                {
                    if (item.SessionId != null)
                    {
                        OnlineUserManager.CustomOnlineUserManager.UpdateActiveTime(item.SessionId);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the explain fields into an explainlog row and inserts it directly; without a db
        /// nothing is written.
        /// </summary>
        private static void SaveExplainLog(ExplainLogItem item, DbHelper db = null)
        {
            if (db == null)
            {
                return;
            }

            HashObject data = new HashObject();
            data["selecttype"] = item.SelectType;
            data["tablename"] = item.TableName;
            data["_type"] = item.Type;
            data["possiblekeys"] = item.PossibleKeys;
            data["_key"] = item.Key;
            data["keylen"] = item.KeyLen;
            data["ref"] = item.Ref;
            data["_rows"] = item.Rows;
            data["_sql"] = item.SqlString;
            data["userid"] = item.UserId;
            data["extra"] = item.Extra;

            db.Insert("explainlog", data);
        }

        /// <summary>
        /// Maps a SQL item to a sqllog row. The LogManager gets the whole statement; MySQL gets one
        /// row cut to maxSqlLen characters; other databases get several rows that share every other
        /// column.
        /// </summary>
        private static void WriteSqlLog(SqlLogItem item, DbHelper db = null, bool isBatch = true)
        {
            RequestType reqType = RequestType.Get;
            string url = item.Url;
            if (url != null)
            {
                if (url.Contains(cAjax))
                {
                    string methodUrl, methodName;
                    ParseMethodUrl(url, out methodUrl, out methodName);
                    item.Url = methodUrl;
                    item.Params = methodName;
                    reqType = RequestType.Ajax;
                }
            }
            else
            {
                // A missing URL is stored as empty url and params, so those columns are not null.
                item.Url = item.Params = string.Empty;
            }
            HashObject data = item.Data != null ? item.Data : new HashObject();
            data["type"] = (int?)item.RequestType ?? (int)reqType;
            data["dateTime"] = item.DateTime;
            data["elapsed"] = item.ElapsedMilliseconds;
            data["url"] = item.Url;
            data["params"] = CheckStr(item.Params, sqlLogParamsLen);
            data["ipAddress"] = item.IPAddress;
            data["executeElapsed"] = item.ExecuteElapsedMilliseconds;
            data["fetchElapsed"] = item.FetchElapsedMilliseconds;
            // SQL Server stores the row count in _rowCount and other databases in rowCount; with
            // no db the plain name is used.
            data[db != null && db.DbType == DbType.MsSql ? "_rowCount" : "rowCount"] = item.RowCount;
            data["error"] = CheckStr(item.Error, 400);

            if (LogManager != null)
            {
                data["_sql"] = item.Sql;
                LogManager.WriteSqlLog(data);
                return;
            }

            if (db != null && db.DbType == DbType.MySql)
            {
                // MySQL keeps only the first maxSqlLen characters of the statement in a single row
                // and never receives the optional SQL Server columns.
                data["_sql"] = DbHelper.CheckParameter(CheckStr(item.Sql, maxSqlLen));
                WriteSql(db, data, isBatch);
                return;
            }

            LogTableInfo logTableInfo;
            // Unlike WriteWebLog, this lookup is not limited to SQL Server, but only SQL Server
            // probes ever fill the cache.
            if (db != null && profileLogTableInfo.TryGetValue(db.Connection.Database.ToLower(), out logTableInfo) && logTableInfo != null)
            {
                if (logTableInfo.SqlLogHasRequestIdField)
                {
                    data["requestId"] = item.RequestId;
                }
                if (logTableInfo.SqlLogHasConnectElapsedField)
                {
                    data["connectElapsed"] = item.ConnectElapsedMilliseconds;
                }
                if (logTableInfo.SqlLogHasProcedureNameField)
                {
                    data["procedureName"] = item.ProcedureName;
                }
            }

            // Long statements are split into pieces of at most maxSqlLen bytes, and WriteSql is
            // called once per piece with its own copy of the data object.
            string[] sqls = StringUtils.SplitByByte(item.Sql, maxSqlLen);
            foreach (string sql in sqls)
            {
                HashObject pieceData = (HashObject)data.Clone();
                pieceData["_sql"] = DbHelper.CheckParameter(sql);
                WriteSql(db, pieceData, isBatch);
            }
        }

        /// <summary>
        /// Routes one sqllog row to the LogManager if one is set, otherwise to the batch list or a
        /// direct insert into sqlLog; in batch mode db is not touched.
        /// </summary>
        private static void WriteSql(DbHelper db, HashObject data, bool isBatch = true)
        {
            if (LogManager != null)
            {
                LogManager.WriteSqlLog(data);
                return;
            }
            if (isBatch)
            {
                batchSqlLogDataList.Add(data);
            }
            else
            {
                db.Insert("sqlLog", data);
            }
        }

        /// <summary>
        /// Builds a clientLog row; items without a title are warned about and dropped after their
        /// Data has already been filled. On MySQL it throws, which ends the current pass for the
        /// main database (DoWrite logs it and keeps running) and is swallowed for an external one.
        /// </summary>
        private static void WriteClientSpeedLog(ClientSpeedLogItem item, DbHelper db)
        {
            HashObject data = item.Data != null ? item.Data : new HashObject();
            data["type"] = item.RequestType;
            data["dateTime"] = item.DateTime;
            data["clientDateTime"] = item.ClientDateTime;
            data["loadElapsed"] = item.LoadElapsed;
            data["clientElapsed"] = item.ClientElapsed;
            data["clientElapsedUI"] = item.ClientElapsedUI;
            data["loadDataElapsed"] = item.LoadDataElapsed;
            data["networkElapsed"] = item.NetworkElapsed;
            data["receivePackageSize"] = item.ReceivePackageSize;
            data["title"] = item.Title;
            data["url"] = item.Url;
            data["params"] = string.IsNullOrEmpty(item.Params) ? "" : item.Params;
            data["ipAddress"] = item.IPAddress;
            data["requestId"] = item.RequestId;
            data["formGuid"] = item.FormGuid;
            data["sendPackageSize"] = item.SendPackageSize;
            data["slVersion"] = item.ClientSLVersion;
            if (item.Title == null)
            {
                Galbenia.Logging.Log.Warn("当前日志不存在title");
                return;
            }

            if (db.DbType == DbType.MySql)
            {
                throw new InvalidOperationException("暂不支持");
            }

            db.Insert("clientLog", data);
        }

        /// <summary>
        /// Builds a clientInfo row with type fixed at 0; MySQL is rejected in the same way as in
        /// WriteClientSpeedLog.
        /// </summary>
        private static void WriteClientInfoLog(ClientInfoLogItem item, DbHelper db)
        {
            HashObject data = item.Data != null ? item.Data : new HashObject();
            data["type"] = 0;
            data["dateTime"] = item.DateTime;
            data["clientDateTime"] = item.ClientDateTime;
            data["cpu"] = item.CPU;
            data["memory"] = item.Memory;
            data["otherInfo"] = item.OtherInfo;
            data["os"] = item.Os;
            data["slVersion"] = item.SlVersion;

            if (db.DbType == DbType.MySql)
            {
                throw new InvalidOperationException("暂不支持");
            }

            db.Insert("clientInfo", data);
        }

        /// <summary>
        /// Truncates to maxLength characters; null or short strings come back unchanged, e.g. a
        /// 250-character value with a limit of 200 keeps its first 200.
        /// </summary>
        private static string CheckStr(string str, int maxLength)
        {
            if (str == null || str.Length <= maxLength)
            {
                return str;
            }
            return str.Substring(0, maxLength);
        }

        /// <summary>
        /// True when the referrer is non-empty and points at this server or at a local http
        /// address; callers then drop it or shorten it to a path.
        /// </summary>
        private static bool SkipReferrer(string referrer, string server)
        {
            return !string.IsNullOrEmpty(referrer)
                && (referrer.StartsWith(server) || referrer.StartsWith("http://127.0.0.1") || referrer.StartsWith("http://localhost"));
        }
        #endregion

        #region Test
        /// <summary>
        /// Prints the page URL and method name that ParseMethodUrl derives from three sample method
        /// URLs.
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
        /// Splits a method URL into page URL and method name. After .ajax is removed, the last
        /// segment is the method. The second last, with dots turned into slashes and .gspx
        /// appended, loses as many leading characters as the third-last segment has. At least three
        /// segments are needed. Example: /Narnia/Narnia.Login.ajax/UserLogin gives /Login.gspx and
        /// UserLogin.
        /// </summary>
        private static void ParseMethodUrl(string methodUrl, out string url, out string method)
        {
            methodUrl = methodUrl.Replace(cAjax, string.Empty);
            string[] parts = methodUrl.Split('/');
            int length = parts.Length;
            method = parts[length - 1];
            url = parts[length - 2].Replace('.', '/') + ".gspx";
            string fileName = parts[length - 3];
            url = url.Substring(fileName.Length);
            // With five or more segments the fourth-last segment is put back as a leading folder:
            // /Narnia/Narnia/Narnia.Assistant.DateBox.ajax/saveStatus gives
            // /Narnia/Assistant/DateBox.gspx.
            if (length >= 5)
            {
                url = '/' + parts[length - 4] + url;
            }
        }

        /// <summary>
        /// Within LogWriter this name hides System.IO.FileInfo; it only pairs a log file path with
        /// the suffix used as its date.
        /// </summary>
        private class FileInfo
        {
            public string File;
            public string Date;
        }

        /// <summary>
        /// Keeps a bounded number of dated GalbeniaLog files in the data folder under the
        /// application base directory. The text after the last dot is taken as the date; files with
        /// no such text and the current .txt file are skipped, and the rest are sorted oldest
        /// first.
        /// </summary>
        private static void ClearGalbeniaLogFile(int maxGalbeniaLogFileCount)
        {
            // GalbeniaLog.txt.20161201
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            string[] files = Directory.GetFiles(path, "GalbeniaLog*");
            int count = files.Length;
            if (files.Length <= 1)
            {
                return;
            }
            
            var list = new List<FileInfo>(count);

            foreach (string file in files)
            {
                int pointIndex = file.LastIndexOf('.');
                string date = pointIndex > 0 ? file.Substring(pointIndex + 1) : null;
                if (string.IsNullOrEmpty(date))
                {
                    continue;
                }

                if (date.ToLower() == "txt")
                {
                    continue;
                }

                var info = new FileInfo();
                info.File = file;
                info.Date = date;
                list.Add(info);
            }

            // String order matches date order only while every suffix uses the same digit layout,
            // such as yyyyMMdd.
            list.Sort((info1, info2) => string.Compare(info1.Date, info2.Date));

            // The bound counts all matched files, the current one included: with GalbeniaLog.txt
            // plus 9 dated files and a maximum of 5, 10-5-1 = 4 of the oldest dated files are
            // deleted, leaving 5 plus the current file.
            int deleteCount = 0;
            // 不要删除最新的
            for (int i = 0; i < count - maxGalbeniaLogFileCount - 1; i++)
            {
                string file = list[i].File;
                File.Delete(file);
                deleteCount++;
            }
            if (deleteCount > 0)
            {
                LogInfo("删除 " + deleteCount + " 个 GalbeniaLog.txt.*");
            }
        }

        /// <summary>
        /// Reads the row limit for one table from configuration. A limit of 0 or less disables
        /// trimming, and any error is logged with the limit so table setup continues.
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
                Galbenia.Logging.Log.Error($"清除 {tableName} 失败，{configName}=" + maxRecordCount, ex);
            }

        }

        /// <summary>
        /// Keeps the newest maxRecordCount ids: with max(id) 1,500,000 and a limit of 1,000,000 it
        /// deletes id&lt;=500,000. Nothing happens when max(id) does not exceed the limit.
        /// </summary>
        private static void DoClearLogRecords(DbHelper db, int maxRecordCount, string tableName)
        {
            int maxId = db.ExecuteIntSQL("select max(id) from " + tableName);
            int toId = maxId - maxRecordCount;
            if (toId <= 0)
            {
                return;
            }
            // Raised timeout for a delete that may touch many rows.
            db.CommandTimeout = 600;
            // When max(id) has reached int.MaxValue, the whole table is truncated instead of
            // deleting a range.
            if (maxId >= int.MaxValue)
            {
                db.ExecuteNonQuerySQL("truncate table " + tableName);
                LogInfo($"{db.Connection.Database}.{tableName} 清空了所有数据");
            }
            else
            {
                int effectCount = db.ExecuteNonQuerySQL($"delete from {tableName} where id<=" + toId);
                LogInfo($"{db.Connection.Database}.{tableName} 清除了 id<= {toId} 的记录 {effectCount} 条，max(id)={maxId}，maxRecordCount={maxRecordCount}");
            }
        }

        #endregion
    }
}
