/*
 * Tracks online web sessions in an "online" table and a running maximum in a "stat" table, both
 * reached through the log database connection. OnlineUserPlatformManager creates the tables and
 * loads the stored maximum on first use. After that, Login inserts or refreshes a session row and
 * Logout deletes it, and both recount the table into the cached onlineUser field. When a recount
 * after a new login exceeds the cached maximum, the old stat row is renamed aside and a new
 * MaxOnlineUser row is written. OnlineUserManager is a static façade that forwards calls to a
 * replaceable IOnlineUserManager, with the platform manager as the default.
 */
using System;
using Galbenia.Web.Script;
using Galbenia;
using System.Data;
using Logging = Galbenia.Logging.Log;
using System.Web.SessionState;

namespace Galbenia.Web.Common{
    internal class OnlineUserPlatformManager : IOnlineUserManager
    {

        #region 变量定义

        /// <summary>
        /// Guards the one-time table check and stat load in CheckInit. The inited flag is read
        /// outside the lock first, so calls after initialization skip locking.
        /// </summary>
        private object initLock = new object();
        private bool inited = false;
        /// <summary>
        /// Cached row count of the online table, recounted by RefreshOnlineUser after a new Login,
        /// after each Logout, and in CheckInit when the table already existed. Reading OnlineUser
        /// does not query the database.
        /// </summary>
        private int onlineUser;
        /// <summary>
        /// Highest count seen. CheckInit loads it from the stat row named MaxOnlineUser and Login
        /// raises it. It stays 0 when no such row exists yet.
        /// </summary>
        private int maxOnlineUser;

        #endregion
        
        #region 属性定义

        /// <summary>
        /// 当前在线用户数
        /// </summary>
        public int OnlineUser
        {
            get { return onlineUser; }
        }

        /// <summary>
        /// 最大在线用户数
        /// </summary>
        public int MaxOnlineUser
        {
            get { return maxOnlineUser; }
        }

        #endregion

        #region 内部的方法
        /// <summary>
        /// 创建创建连接对象
        /// </summary>
        /// <returns></returns>
        private DbHelper CreateLogDbHelper()
        {
            // Uses the log queue's connection string; an empty one throws. Login, Logout,
            // UpdateActiveTime and ClearTimeOut catch and log that exception, while Init lets it
            // propagate.
            string conn = LogQueue.ConnectionString;
            if (string.IsNullOrEmpty(conn)) throw new Exception("没有配置日志数据库连接字符串 LogModule.DbConn");
            return new DbHelper(conn);
        }

        private void AddMaxOnlineUser(DbHelper db, int value)
        {
            // Appends a new stat row rather than updating one. Login renames the previous
            // MaxOnlineUser row first, so only one row keeps that name for CheckInit to read.
            db.ExecuteNonQuerySQL("insert into stat(name,value,dateTime) values('MaxOnlineUser'," + value + ",Now())");
        }

        private void CheckInit()
        {
            // Double-checked locking: the flag is tested again inside the lock because another
            // thread may have finished initialization while this one waited.
            if (inited) return;
            lock (initLock)
            {
                if (inited) return;
                using (DbHelper db = CreateLogDbHelper())
                {
                    LogModuleDDL.CheckCreateStatTable(db);
                    // The stat value column is varchar, so the value is converted to int here. A
                    // missing row is created with 0, which leaves maxOnlineUser at 0.
                    DataRow row = db.ExecuteFirstRowSQL("select value,dateTime from stat where name='MaxOnlineUser'");
                    if (row != null) { maxOnlineUser = Convert.ToInt32(row["value"]); }
                    else { AddMaxOnlineUser(db, 0); }
                    // CheckCreateOnlineTable returns true only when the table already existed. A
                    // freshly created table is empty, so the count stays 0 and no query is needed.
                    if (LogModuleDDL.CheckCreateOnlineTable(db)) { RefreshOnlineUser(db); }
                    // Set only after every step has succeeded, so an exception above leaves inited
                    // false and the next call tries the whole initialization again.
                    inited = true;
                }
            }
        }

        private void RefreshOnlineUser(DbHelper db)
        {
            onlineUser = Convert.ToInt32(db.ExecuteScalerSQL("select count(*) from online"));
        }

        #endregion

        #region 公开的方法

        #region 仅用于在线用户信息管理器的方法

        public void Init() { CheckInit(); }

        public void Login(HttpSessionState session, ulong userId, string ipAddress)
        {
            Login(session, 0, userId, ipAddress);
        }

        public void Login(HttpSessionState session, ulong profileId, ulong userId, string ipAddress)
        {
            try
            {
                CheckInit();
                using (DbHelper db = CreateLogDbHelper())
                {
                    string sessionId = session.SessionID;
                    db.AddParameter("sessionId", sessionId);
                    // A null scalar means no row exists for this session, so this is a new login.
                    // Otherwise the existing row is updated in place and its loginTime is kept.
                    if (db.ExecuteScalerSQL("select sessionId from online where sessionId=@sessionId") == null)
                    {
                        HashObject item = new HashObject();
                        item["sessionId"] = sessionId;
                        item["profileId"] = profileId;
                        item["userId"] = userId;
                        item["ipAddress"] = ipAddress;
                        item["loginTime"] = DateTime.Now;
                        item["activeTime"] = DateTime.Now;
                        db.Insert("online", item);
                        RefreshOnlineUser(db);
                        // Example: with maxOnlineUser at 10 and 11 rows after the insert, the row
                        // named MaxOnlineUser is renamed to a fresh Cuid string and a new row
                        // holding 11 is added.
                        if (onlineUser > maxOnlineUser)
                        {
                            maxOnlineUser = onlineUser;
                            db.AddParameter("newName", DbHelper.NewCuid().ToString());
                            db.ExecuteNonQuerySQL("update stat set name=@newName where name='MaxOnlineUser'");
                            AddMaxOnlineUser(db, onlineUser);
                        }
                    }
                    else
                    {
                        HashObject item = new HashObject();
                        item["sessionId"] = sessionId;
                        item["profileId"] = profileId;
                        item["userId"] = userId;
                        item["ipAddress"] = ipAddress;
                        item["activeTime"] = DateTime.Now;
                        // Updates by the sessionId key column. The count is not recomputed here
                        // because the number of rows does not change.
                        db.Update("online", "sessionId", item);
                    }
                }
            }
            catch (Exception exp)
            {
                Logging.Log.Error("登记在线用户出错", exp);
            }
        }


        public void Logout(HttpSessionState session)
        {
            try
            {
                CheckInit();
                using (DbHelper db = CreateLogDbHelper())
                {
                    string sessionId = session.SessionID;
                    db.AddParameter("sessionId", sessionId);
                    db.ExecuteNonQuerySQL("delete from online where sessionId=@sessionId");
                    RefreshOnlineUser(db);
                }
            }
            catch (Exception exp)
            {
                Logging.Log.Error("登记退出用户出错", exp);
            }
        }

        /// <summary>
        /// Does not call CheckInit, so it depends on the online table already existing. Errors are
        /// logged and swallowed.
        /// </summary>
        public void UpdateActiveTime(string sessionId)
        {
            try
            {
                using (DbHelper db = CreateLogDbHelper())
                {
                    db.AddParameter("sessionId", sessionId);
                    db.ExecuteNonQuerySQL("update online set activeTime=now() where sessionId=@sessionId");
                }
            }
            catch (Exception exp)
            {
                Logging.Log.Error("更新用户操作出错", exp);
            }
        }

        public void ClearTimeOut(int time)
        {
            try
            {
                using (DbHelper db = CreateLogDbHelper())
                {
                    // Deletes rows whose activeTime is more than the given number of seconds old,
                    // computed on the database side with MySQL time functions. The cached
                    // onlineUser is not refreshed here; it catches up on the next new Login or
                    // Logout.
                    db.ExecuteNonQuerySQL("delete from online where time_to_sec(timediff(now(),activeTime))>" + time);
                }
            }
            catch (Exception exp)
            {
                Logging.Log.Error("清除超时用户出错", exp);
            }
        }

        #endregion

        #endregion

    }

    public static class OnlineUserManager
    {

        #region 构造函数

        static OnlineUserManager()
        {
            // The platform manager stays in use until RegisterCustomOnlineUserManager replaces it.
            CustomOnlineUserManager = new OnlineUserPlatformManager();
        }

        #endregion

        #region 属性定义

        public static void RegisterCustomOnlineUserManager(IOnlineUserManager onlineUserManager)
        {
            // Rejecting null keeps a manager in place for the forwarding members below to call.
            if (onlineUserManager == null) throw new Exception("在线用户信息管理类不能为null");
            CustomOnlineUserManager = onlineUserManager;
        }

        internal static IOnlineUserManager CustomOnlineUserManager { get; set; }

        #region 公开的属性

        /// <summary>
        /// 当前在线用户数
        /// </summary>
        public static int OnlineUser
        {
            get { return CustomOnlineUserManager.OnlineUser; }
        }

        /// <summary>
        /// 最大在线用户数
        /// </summary>
        public static int MaxOnlineUser
        {
            get { return CustomOnlineUserManager.MaxOnlineUser; }
        }
        #endregion

        #endregion


        #region 公开的方法

        #region 仅用于在线用户信息管理器的方法

        public static void Init() {
            // Marks the online table as in use before delegating, so LogModuleDDL.HasOnlineTable
            // reports true even when a custom manager creates no table.
            LogModuleDDL.hasOnlineTable = true;
            CustomOnlineUserManager.Init(); 
        }

        public static void Login(HttpSessionState session, ulong userId, string ipAddress)
        {
            // Passes profileId 0, which matches the column default in the online table.
            CustomOnlineUserManager.Login(session, 0, userId, ipAddress);
        }

        public static void Login(HttpSessionState session, ulong profileId, ulong userId, string ipAddress)
        {
            CustomOnlineUserManager.Login(session, profileId, userId, ipAddress);
        }

        public static void Logout(HttpSessionState session)
        {
            CustomOnlineUserManager.Logout(session);
        }
        #endregion

        #endregion

    }
}
