/*
 * Holds the DDL for the stat, online and log tables and creates each table only when it is
 * missing. Each CheckCreate method builds its create statements as strings and hands them to
 * CheckCreateTable. That method asks DbHelper whether the table exists and, if it does not, runs
 * the statements in order. CheckCreateLogTables chooses MySQL or SQL Server 2000 definitions from
 * the connection's DbType. The two sets differ in columns and in the tables they create: clientLog
 * and clientInfo exist only for SQL Server 2000, and explainlog only for MySQL. The hasOnlineTable
 * flag records that the online table has been asked for.
 */
using System;
using Galbenia.Web.Script;
using Data = System.Data;

namespace Galbenia.Web.Common{
    /// <summary>
    /// 日志记录模块使用的表名
    /// </summary>
    internal static class LogModuleDDL
    {
        /// <summary>
        /// Becomes true when CheckCreateOnlineTable runs or when OnlineUserManager.Init is called.
        /// </summary>
        internal static bool hasOnlineTable = false;

        public static void CheckCreateStatTable(DbHelper db)
        {
            string tableName = "stat";

            // MySQL syntax. value is varchar, so callers store numbers as text and convert them on
            // read. The index on name serves lookups such as name='MaxOnlineUser'.
            string createMysql = "create table stat (\r\n" +
                "id int unsigned not null AUTO_INCREMENT primary key,      \r\n" +
				"name varchar(100) not null,\r\n" +
				"value varchar(200) not null,\r\n" +
                "dateTime datetime not null,\r\n" +
                "KEY name (name)\r\n" +
                ")";
            // The existence result is discarded here because the caller only needs the table to be
            // present.
            CheckCreateTable(db, tableName, createMysql);
        }

        /// <summary>
        /// 是否创建了在线用户表
        /// </summary>
        public static bool HasOnlineTable
        {
            get
            {
                return hasOnlineTable;
            }
        }

        public static bool CheckCreateOnlineTable(DbHelper db)
        {
            // Set before the check, so the flag is true whether the table is found or created, and
            // stays true even if creation then throws.
            hasOnlineTable = true;
            // engine=Memory keeps rows only in server memory, so the table exists but is empty
            // after the database server restarts. sessionId is the primary key, which is why Login
            // looks up and updates rows by it.
            string createMysql = "create table online (\r\n" + 
                        "  sessionId varchar(30) not null primary key,\r\n" +
                        "  profileId bigint unsigned not null default 0,\r\n" +
                        "  userId bigint unsigned not null default 0,\r\n" +
                        "  ipAddress varchar(15),\r\n" +
                        "  loginTime dateTime not null,\r\n" +
                        "  activeTime dateTime not null\r\n" +
                        ") engine=Memory";
            // Returns true if the table was already there. OnlineUserPlatformManager.CheckInit
            // uses this to decide whether existing rows need counting.
            return CheckCreateTable(db, "online", createMysql);
        }

        /// <summary>
        /// 检查日志表并自动创建
        /// </summary>
        /// <param name="db"></param>
        /// <param name="tableName"></param>
        /// <param name="createSqls"></param>
        /// <returns>表存在返回true</returns>
        internal static bool CheckCreateTable(DbHelper db, string tableName, params string[] createSqls)
        {
            // Extra statements run only at creation and in the given order. An index statement
            // passed after the create is never applied to a table that already exists.
            bool exists = db.TableExists(tableName);
            if (!exists)
            {
                foreach (string sql in createSqls)
                {
                    // Statements run one at a time without a transaction. If a later one fails,
                    // the table stays created, and the next call sees it as existing and skips the
                    // remaining statements.
                    db.ExecuteNonQuerySQL(sql);
                }
            }
            // Returns the state from before this call, so false means the table was just created.
            return exists;
        }

        internal static void CheckCreateLogTables(DbHelper db)
        {

            // Only MySql and SqlServer2000 are handled. Any other DbType throws
            // NotSupportedException before any table is touched.
            if (db.DbType == DbType.MySql)
            {
                CheckCreateMySqlLogTables(db);
            }
            else if (db.DbType == DbType.SqlServer2000)
            {
                CheckCreateSql2000LogTables(db);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private static void CheckCreateMySqlLogTables(DbHelper db)
        {
            string tableName = "webLog";
            string createMysql = "create table webLog ( /* Web日志 */\r\n" +
                "id int unsigned primary key auto_increment,    /* ID */\r\n" +
                "type tinyint not null,                         /* 0=页面,1=资源,2=方法,3=错误 */\r\n" +
                "status int not null,                           /* HTTP返回值 */\r\n" +
				"dateTime dateTime not null,                    /* 日期时间 */\r\n" +
                "elapsed int unsigned not null,                 /* 执行时间 */\r\n" +
                "businessElapsed int unsigned not null,         /* 业务代码执行时间 */\r\n" +
                "url varchar(200) not null,                     /* 地址 */\r\n" +
				"params varchar(1000) not null,                  /* 参数 */\r\n" +
                "referrer varchar(200),                         /* 引用地址 */\r\n" +
                "ipAddress varchar(15),                         /* IP */\r\n" +
                "ipLocation varchar(100),                       /* IP位置 */\r\n" +
                "browser varchar(200),                          /* 浏览器 */\r\n" +
                "profileId bigint unsigned not null default 0,  /* 帐套ID */\r\n" +
                "loginUserId bigint unsigned not null default 0 /* 登录用户ID */\r\n" +
				")";
            // Runs after the create statement and gives webLog an index on dateTime.
            string indexSql = "alter table webLog add index (dateTime)";
            CheckCreateTable(db, tableName, createMysql, indexSql);

            // Reuses the locals for the next table. Each table is checked on its own, so an
            // existing webLog does not stop sqlLog from being created.
            tableName = "sqlLog";
            createMysql = "create table sqlLog ( /* Sql日志 */\r\n" +
                "id int unsigned primary key auto_increment,    /* ID */\r\n" +
                "type tinyint not null,                         /* 0页面，2远程方法 */\r\n" +
                "dateTime dateTime not null,                    /* 日期时间 */\r\n" +
                "elapsed int unsigned not null,                 /* 总共费时，单位毫秒 */\r\n" +
                "url varchar(200) not null,                     /* 页面地址 */\r\n" +
                "params varchar(1000) not null,                  /* 页面参数 */\r\n" +
				"ipAddress varchar(15),                         /* IP */\r\n" +
                "_sql varchar(2000) not null,                   /* SQL */\r\n" +
                "executeElapsed int unsigned not null,          /* 执行SQL费时 */\r\n" +
                "fetchElapsed int unsigned not null,            /* 取数据费时 */\r\n" +
                "rowCount int not null,                         /* 数据行数，或影响行数，或ExecuteScalerSQL返回值 */\r\n" +
                "error varchar(400),                            /* 错误 */\r\n" +
                "profileId bigint unsigned not null default 0,  /* 帐套ID */\r\n" +
                "loginUserId bigint unsigned not null default 0 /* 登录用户ID */\r\n" +
				")";
            indexSql = "alter table sqlLog add index (dateTime)";
            CheckCreateTable(db, tableName, createMysql, indexSql);

            tableName = "explainlog";
            // Every column except id is nullable varchar. The table has no dateTime column, so its
            // index is on userid instead.
            createMysql = "create table `explainlog` (\r\n" +
                    "id int unsigned primary key auto_increment,  \r\n" +
                    "selecttype varchar(200)  ,                    \r\n" +
                    "tablename varchar(200),                  \r\n" +
                    "_type varchar(200) ,                    \r\n" +
                    "possiblekeys varchar(200),                \r\n" +
                    "_key varchar(200),                      \r\n" +
                    "keylen varchar(200),                  \r\n" +
                    "ref varchar(200),        \r\n" +
                    "_rows varchar(20),         \r\n" +
                    "extra varchar(200),                        \r\n" +
                    "userid varchar(200) ,  \r\n" +
                    "_sql varchar(2000) \r\n" +
                    ")";
            indexSql = "alter table `explainlog` add index (userid)";

            CheckCreateTable(db, tableName, createMysql, indexSql);
        }

        private static void CheckCreateSql2000LogTables(DbHelper db)
        {
            string tableName = "webLog";
            // SQL Server 2000 variant: identity replaces auto_increment and there are no unsigned
            // types. It adds endDateTime, readNetworkElapsed, requestId and formGuid, and stores
            // profileId and loginUserId as varchar rather than bigint.
            string createSql = "create table webLog ( /* Web日志 */\r\n" +
                "id int not null identity primary key,    /* ID */\r\n" +
                "type tinyint not null,                         /* 0=页面,1=资源,2=方法,3=错误 */\r\n" +
                "status int not null,                           /* HTTP返回值 */\r\n" +
				"dateTime dateTime not null,                    /* 日期时间 */\r\n" +
                "endDateTime dateTime not null,                 /* 结束日期时间 */\r\n" +
                "elapsed int not null,                 /* 执行时间 */\r\n" +
                "businessElapsed int not null,         /* 业务代码执行时间 */\r\n" +
                "readNetworkElapsed int not null,      /* 读取网络数据时间 */\r\n" +
				"url varchar(200) not null,                     /* 地址 */\r\n" +
				"params varchar(1000) not null,                  /* 参数 */\r\n" +
                "referrer varchar(200),                         /* 引用地址 */\r\n" +
                "ipAddress varchar(15),                         /* IP */\r\n" +
                "ipLocation varchar(100),                       /* IP位置 */\r\n" +
                "browser varchar(200),                          /* 浏览器 */\r\n" +
                "requestId bigint not null default 0,  /* 请求ID */\r\n" +
                "profileId varchar(100),  /* 帐套ID */\r\n" +
                "loginUserId varchar(100), /* 登录用户ID */\r\n" +
                "formGuid varchar(50) default 0                 /*页面guid*/\r\n" +
				")";
            // SQL Server uses a named create index statement. Reusing the name dateTime on several
            // tables works because SQL Server index names only need to be unique within a table.
            string indexSql = "create index dateTime on weblog(dateTime)";
            CheckCreateTable(db, tableName, createSql, indexSql);

            tableName = "sqlLog";
            // Compared with the MySQL table, this adds procedureName, connectElapsed and requestId
            // and names the row count column _rowCount.
            createSql = "create table sqlLog ( /* Sql日志 */\r\n" +
                "id int not null identity primary key,    /* ID */\r\n" +
                "type tinyint not null,                         /* 0页面，2远程方法 */\r\n" +
				"dateTime dateTime not null,                    /* 日期时间 */\r\n" +
                "elapsed int not null,                 /* 总共费时，单位毫秒 */\r\n" +
                "url varchar(200) not null,                     /* 页面地址 */\r\n" +
				"params varchar(1000) not null,                  /* 页面参数 */\r\n" +
				"ipAddress varchar(15),                         /* IP */\r\n" +
				"_sql varchar(2000) not null,                   /* SQL */\r\n" +
                "procedureName varchar(100),                   /* 存储过程名称 */\r\n" +
                "connectElapsed int not null,          /* 连接费时 */\r\n" +
                "executeElapsed int not null,          /* 执行SQL费时 */\r\n" +
                "fetchElapsed int not null,            /* 取数据费时 */\r\n" +
                "_rowCount int not null,                         /* 数据行数，或影响行数，或ExecuteScalerSQL返回值 */\r\n" +
                "error varchar(400),                            /* 错误 */\r\n" +
                "requestId bigint not null default 0,  /* 请求ID */\r\n" +
                "profileId varchar(100),  /* 帐套ID */\r\n" +
                "loginUserId varchar(100) /* 登录用户ID */\r\n" +
				")";
            indexSql = "create index dateTime on sqlLog(dateTime)";
            CheckCreateTable(db, tableName, createSql, indexSql);

            tableName = "clientLog";
            // Created only for SQL Server 2000. It holds client-side timings and package sizes;
            // slVersion is required, and formGuid defaults to 0.
            createSql = "create table clientLog ( /* Web日志 */\r\n" +
                "id int not null identity primary key,    /* ID */\r\n" +
                "type tinyint not null,                         /* 备用 */\r\n" +
				"dateTime dateTime not null,                    /* 服务端日期时间 */\r\n" +
				"clientDateTime dateTime not null,              /* 客户端日期时间 */\r\n" +
                "loadElapsed int not null,                      /* 加载时间 */\r\n" +
                "networkElapsed int not null,                   /* 网络费时 */\r\n" +
                "clientElapsed int not null,                    /* 客户端费时（加载时间-网络费时） */\r\n" +
                "clientElapsedUI int not null,                  /* 页面初始化费时 */\r\n" +
                "loadDataElapsed int not null,                  /* 页面加载数据时间 */\r\n" +
                "receivePackageSize int not null default 0,            /* 包大小 */\r\n" +
                "sendPackageSize int not null default 0,            /* 包大小 */\r\n" +
                "title varchar(200) not null,                   /* 表单标题 */\r\n" +
				"url varchar(200) not null,                     /* 表单地址 */\r\n" +
				"params varchar(1000) not null,                  /* 参数，暂时不记录 */\r\n" +
				"ipAddress varchar(15),                         /* IP */\r\n" +
                "profileId varchar(100),                        /* 帐套ID */\r\n" +
                "loginUserId varchar(100),                       /* 登录用户ID */\r\n" +
                "requestId bigint not null default 0,            /* 请求ID */\r\n" +
                "formGuid varchar(50) default 0,\r\n" +
                "slVersion varchar(50) not null\r\n" +
				")";
            indexSql = "create index dateTime on clientLog(dateTime)";
            CheckCreateTable(db, tableName, createSql, indexSql);

            tableName = "clientInfo";
            // Also created only for SQL Server 2000. The tabs and spaces inside the string are
            // plain whitespace in the DDL. memory is decimal(5,1), so it holds values up to 9999.9
            // with one decimal place.
            createSql = "create table clientInfo ( /* 客户端配置 */ \r\n" +
                "                id int not null identity primary key,    /* ID */\r\n" +
                "\t            type tinyint not null,                         /* 备用 */\r\n" +
                "\t            dateTime dateTime not null,                    /* 服务端日期时间 */\r\n" +
                "\t            clientDateTime dateTime not null,              /* 客户端日期时间 */\r\n" +
                "\t            cpu varchar(100) not null,                   /* CPU */\r\n" +
                "\t            memory decimal(5,1) not null default 0,                     /* 内存，单位G */\r\n" +
                "\t            otherInfo text,                  /* 其它信息，如已安装软件 */\r\n" +
                "                os varchar(50),                                 /*客户操作系统编号*/\r\n" +
                "                loginUserId varchar(100),                       /* 登录用户ID */\r\n" +
                "                profileId varchar(100),                        /* 帐套ID */\r\n" +
                "                slVersion varchar(50)\r\n" +
                "            )";
            indexSql = "create index dateTime on clientInfo(dateTime)";
            CheckCreateTable(db, tableName, createSql, indexSql);
        }
    }
}
