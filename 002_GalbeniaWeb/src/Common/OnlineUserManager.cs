/*
 * Tracks signed-in sessions in the online table of the log database and keeps two process-wide
 * counters: the current row count and the peak stored in the stat table. The first call to Init,
 * Login or Logout runs a one-time setup under a lock that creates the tables, loads or seeds the
 * peak row and counts existing rows. Login inserts or refreshes the session's row and records a
 * new peak when the count passes it; Logout deletes the row and recounts. Login and Logout log
 * database errors instead of throwing them.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Logging;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// 在线用户管理
    /// </summary>
    public static class OnlineUserManager
    {
        private static object initLock = new object();
        private static bool inited = false;

        /// <summary>
        /// 在线用户数量，来自数据库
        /// </summary>
        public static int OnlineUser
        {
            get
            {
                return onlineUser;
            }
        }
        /// <summary>
        /// 最大在线用户数量，来自数据库stat表
        /// </summary>
        public static int MaxOnlineUser//这样写的原因是：除非是主动刷新，否则不会影响性能
        {
            get
            {
                return maxOnlineUser;
            }
        }

        /// <summary>
        /// Changed only by setup, Login and Logout in this process; rows written by other processes
        /// show up at the next recount.
        /// </summary>
        private static int onlineUser = 0;
        private static int maxOnlineUser = 0;

        /// <summary>
        /// With no log connection string configured this throws, which Login and Logout catch and
        /// log but Init passes to its caller.
        /// </summary>
        private static DbHelper CreateLogDbHelper()
        {
            string conn = LogQueue.ConnectionString;
            if (string.IsNullOrEmpty(conn))
            {
                throw new System.Exception("没有配置日志数据库连接字符串 LogModule.DbConn");
            }
            return new DbHelper(conn);
        }

        private static void AddMaxOnlineUser(DbHelper db, int value)
        {
            // The value is an int joined into the SQL text, and Now() supplies the database
            // server's time.
            db.ExecuteNonQuerySQL(
                "insert into stat(name,value,dateTime) values('MaxOnlineUser'," + value + ",Now())"
            );
        }

        private static void CheckInit()
        {
            // The unlocked test skips the lock once setup is done; if setup throws, inited stays
            // false and the next call tries again.
            if (inited) return;
            
            lock(initLock)
            {
                if (inited) return;//避免设在锁外面引起重复进入
                using (DbHelper db = CreateLogDbHelper())
                {
                    LogModuleDDL.CheckCreateStatTable(db);
                    var row = db.ExecuteFirstRowSQL("select value,dateTime from stat where name='MaxOnlineUser'");
                    if (null != row)
                    {
                        maxOnlineUser = Convert.ToInt32(row["value"]);
                    }
                    else
                    {
                        // No peak row yet: seed one with 0 so a later new peak has a row to
                        // rename.
                        AddMaxOnlineUser(db, 0);
                    }

                    // A table created just now has no rows, so counting is skipped and onlineUser
                    // keeps its starting 0.
                    if (LogModuleDDL.CheckCreateOnlineTable(db))
                    {
                        RefreshOnlineUser(db);
                    }

                    inited = true;
                }
            }
        }

        private static void RefreshOnlineUser(DbHelper db)
        {
            onlineUser = Convert.ToInt32(db.ExecuteScalerSQL("select count(*) from online"));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            CheckInit();
        }

        /// <summary>
        /// 登录用户.
        /// </summary>
        public static void Login(HttpSessionState session, ulong userId, string ipAddress)
        {
            // Delegates with profileId 0, the column default.
            Login(session, 0, userId, ipAddress);
        }

        /// <summary>
        /// 在线用户加1，记录登录时间 
        /// </summary>
        public static void Login(HttpSessionState session, ulong profileId, ulong userId, string ipAddress)
        {
            try
            {
                CheckInit();
                using(DbHelper db = CreateLogDbHelper())
                {
                    string sesionId = session.SessionID;
                    db.AddParameter("sessionId", sesionId);
                    // A session without a row is a new login. One that has a row only gets its
                    // profile, user, address and activity time refreshed, and the count is not
                    // recomputed.
                    if (null == db.ExecuteScalerSQL("select sessionId from online where sessionId=@sessionId"))
                    {
                        var row = new HashObject();
                        row["sessionId"] = sesionId;
                        row["profileId"] = profileId;
                        row["userId"] = userId;
                        row["ipAddress"] = ipAddress;
                        row["loginTime"] = DateTime.Now;
                        row["activeTime"] = DateTime.Now;
                        db.Insert("online", row);
                        RefreshOnlineUser(db);
                        // The previous peak row is kept under a fresh unique name, then a new
                        // 'MaxOnlineUser' row is added: with a peak of 4 and 5 rows after this
                        // insert, the old row is renamed and a row with value 5 is inserted.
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
                        var row = new HashObject();
                        row["sessionId"] = sesionId;
                        row["profileId"] = profileId;
                        row["userId"] = userId;
                        row["ipAddress"] = ipAddress;
                        row["activeTime"] = DateTime.Now;
                        db.Update("online", "sessionId", row);
                    }
                }
            }
            catch (Exception exp)
            {
                Galbenia.Logging.Log.Error("登记在线用户出错", exp);
            }
        }

        /// <summary>
        /// 注销用户,在线用户减1
        /// </summary>
        public static void Logout(HttpSessionState session)
        {
            try
            {
                CheckInit();
                using (DbHelper db = CreateLogDbHelper())
                {
                    string sesionId = session.SessionID;
                    db.AddParameter("sessionId", sesionId);
                    db.ExecuteNonQuerySQL("delete from online where sessionId=@sessionId");
                    RefreshOnlineUser(db);
                }
            }
            catch (Exception exp)
            {
                Log.Error("登记退出用户出错", exp);
            }
        }
    }
}
