/*
 * Creates missing database tables for statistics, online users and request logging. Each name is
 * checked with TableExists, and only when the table is absent are one or more DDL statements run
 * in order. The log tables come in two variants chosen by DbHelper.DbType, while the stat and
 * online tables have one definition each. Each check reports whether the table was already there,
 * and the online-table check also sets a static flag read through HasOnlineTable.
 */
using System;
using System.Web;
using System.Web.UI;
using Galbenia.Logging;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.Common
{
    static class LogModuleDDL
    {
        /// <summary>
        /// Creates the name/value/dateTime table that holds counters such as the online-user peak.
        /// The definition uses MySQL syntax (AUTO_INCREMENT, inline KEY), and the index on name
        /// serves lookups by counter name.
        /// </summary>
        public static void CheckCreateStatTable(DbHelper db)
        {
            CheckCreateTable(db, "stat",
                @"create table stat (
id int unsigned not null AUTO_INCREMENT primary key,      
name varchar(100) not null,
value varchar(200) not null,
dateTime datetime not null,
KEY name (name)
)"
            );
        }

        /// <summary>
        /// 在线用户表是否存在
        /// </summary>
        public static bool HasOnlineTable
        {
            // Stays false until CheckCreateOnlineTable first runs, and nothing here sets it back.
            get
            {
                return hasOnlineTable;
            }
        }
        /// <summary>
        /// 检查创建在线用户表
        /// </summary>
        public static bool CheckCreateOnlineTable(DbHelper db)
        {
            hasOnlineTable = true;//亦设表已经有了，可以进行登录登退操作，但是没有create成功。
            // True only when the table existed before the call, so callers can skip counting rows
            // in a table just created. engine=Memory keeps rows in MySQL server memory, so after a
            // server restart the table is present but empty.
            return CheckCreateTable(db, "online",
                @"create table online (
  sessionId varchar(30) not null primary key,
  profileId bigint unsigned not null default 0,
  userId bigint unsigned not null default 0,
  ipAddress varchar(15),
  loginTime dateTime not null,
  activeTime dateTime not null
) engine=Memory"
            );
        }

        internal static bool hasOnlineTable = false;

        /// <summary>
        /// 检查是否存在关键表，没有则创建
        /// </summary>
        internal static bool CheckCreateTable(DbHelper db, string tableName, params string[] createSqls)
        {
            bool ret = db.TableExists(tableName);
            if (!ret)
            {
                foreach (string _sql in createSqls)
                {
                    db.ExecuteNonQuerySQL(_sql);
                }
            }
            return ret;
        }

        /// <summary>
        /// 检查是否存在各数据库日志所需要的表，没有则创建
        /// </summary>
        internal static void CheckCreateLogTables(DbHelper db)
        {
            // Only MySql and Sql2000 have definitions; any other DbType throws
            // NotImplementedException before the database is touched.
            if (db.DbType == DbType.MySql)
            {
                CheckCreateMySqlLogTables(db);
            }
            else if (db.DbType == DbType.Sql2000)
            {
                CheckCreateSql2000LogTables(db);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Two tables with AUTO_INCREMENT keys and unsigned counters. The dateTime index is added
        /// by a second statement, run only when the table is created in this call.
        /// </summary>
        private static void CheckCreateMySqlLogTables(DbHelper db)
        {
            CheckCreateTable(db, "webLog",
                @"create table webLog ( /* Web日志 */
id int unsigned primary key auto_increment,    /* ID */
type tinyint not null,                         /* 0=页面,1=资源,2=方法,3=错误 */
status int not null,                           /* HTTP返回值 */
dateTime dateTime not null,                    /* 日期时间 */
elapsed int unsigned not null,                 /* 执行时间 */
businessElapsed int unsigned not null,         /* 业务代码执行时间 */
url varchar(200) not null,                     /* 地址 */
params varchar(1000) not null,                  /* 参数 */
referrer varchar(200),                         /* 引用地址 */
ipAddress varchar(15),                         /* IP */
ipLocation varchar(100),                       /* IP位置 */
browser varchar(200),                          /* 浏览器 */
profileId bigint unsigned not null default 0,  /* 帐套ID */
loginUserId bigint unsigned not null default 0 /* 登录用户ID */
)",
"alter table webLog add index (dateTime)");

            // Separate execute and fetch timings sit beside the total elapsed, and rowCount holds
            // whichever count its comment names.
            CheckCreateTable(db, "sqlLog",
                @"create table sqlLog ( /* Sql日志 */
id int unsigned primary key auto_increment,    /* ID */
type tinyint not null,                         /* 0页面，2远程方法 */
dateTime dateTime not null,                    /* 日期时间 */
elapsed int unsigned not null,                 /* 总共费时，单位毫秒 */
url varchar(200) not null,                     /* 页面地址 */
params varchar(1000) not null,                  /* 页面参数 */
ipAddress varchar(15),                         /* IP */
_sql varchar(2000) not null,                   /* SQL */
executeElapsed int unsigned not null,          /* 执行SQL费时 */
fetchElapsed int unsigned not null,            /* 取数据费时 */
rowCount int not null,                         /* 数据行数，或影响行数，或ExecuteScalerSQL返回值 */
error varchar(400),                            /* 错误 */
profileId bigint unsigned not null default 0,  /* 帐套ID */
loginUserId bigint unsigned not null default 0 /* 登录用户ID */
)",
"alter table sqlLog add index (dateTime)");
        }

        /// <summary>
        /// T-SQL variant (identity, create index ... on) that also creates clientLog and
        /// clientInfo. Its columns differ from the MySQL ones: signed ints, varchar profile and
        /// user IDs, and extra requestId and timing columns.
        /// </summary>
        private static void CheckCreateSql2000LogTables(DbHelper db)
        {
            // Adds endDateTime, readNetworkElapsed, requestId and formGuid to the MySQL column
            // set; requestId defaults to 0.
            CheckCreateTable(db, "webLog",
                @"create table webLog ( /* Web日志 */
id int not null identity primary key,    /* ID */
type tinyint not null,                         /* 0=页面,1=资源,2=方法,3=错误 */
status int not null,                           /* HTTP返回值 */
dateTime dateTime not null,                    /* 日期时间 */
endDateTime dateTime not null,                 /* 结束日期时间 */
elapsed int not null,                 /* 执行时间 */
businessElapsed int not null,         /* 业务代码执行时间 */
readNetworkElapsed int not null,      /* 读取网络数据时间 */
url varchar(200) not null,                     /* 地址 */
params varchar(1000) not null,                  /* 参数 */
referrer varchar(200),                         /* 引用地址 */
ipAddress varchar(15),                         /* IP */
ipLocation varchar(100),                       /* IP位置 */
browser varchar(200),                          /* 浏览器 */
requestId bigint not null default 0,  /* 请求ID */
profileId varchar(100),  /* 帐套ID */
loginUserId varchar(100), /* 登录用户ID */
formGuid varchar(50) default 0                 /*页面guid*/
)",
"create index dateTime on weblog(dateTime)");

            // Adds procedureName and connectElapsed, and names the row count column _rowCount
            // instead of rowCount, so code writing to both variants must use different column
            // names.
            CheckCreateTable(db, "sqlLog",
                @"create table sqlLog ( /* Sql日志 */
id int not null identity primary key,    /* ID */
type tinyint not null,                         /* 0页面，2远程方法 */
dateTime dateTime not null,                    /* 日期时间 */
elapsed int not null,                 /* 总共费时，单位毫秒 */
url varchar(200) not null,                     /* 页面地址 */
params varchar(1000) not null,                  /* 页面参数 */
ipAddress varchar(15),                         /* IP */
_sql varchar(2000) not null,                   /* SQL */
procedureName varchar(100),                   /* 存储过程名称 */
connectElapsed int not null,          /* 连接费时 */
executeElapsed int not null,          /* 执行SQL费时 */
fetchElapsed int not null,            /* 取数据费时 */
_rowCount int not null,                         /* 数据行数，或影响行数，或ExecuteScalerSQL返回值 */
error varchar(400),                            /* 错误 */
requestId bigint not null default 0,  /* 请求ID */
profileId varchar(100),  /* 帐套ID */
loginUserId varchar(100) /* 登录用户ID */
)",
"create index dateTime on sqlLog(dateTime)");

            // receivePackageSize and sendPackageSize default to 0 and may be omitted on insert;
            // slVersion has no default and must be supplied.
            CheckCreateTable(db, "clientLog",
                @"create table clientLog ( /* Web日志 */
id int not null identity primary key,    /* ID */
type tinyint not null,                         /* 备用 */
dateTime dateTime not null,                    /* 服务端日期时间 */
clientDateTime dateTime not null,              /* 客户端日期时间 */
loadElapsed int not null,                      /* 加载时间 */
networkElapsed int not null,                   /* 网络费时 */
clientElapsed int not null,                    /* 客户端费时（加载时间-网络费时） */
clientElapsedUI int not null,                  /* 页面初始化费时 */
loadDataElapsed int not null,                  /* 页面加载数据时间 */
receivePackageSize int not null default 0,            /* 包大小 */
sendPackageSize int not null default 0,            /* 包大小 */
title varchar(200) not null,                   /* 表单标题 */
url varchar(200) not null,                     /* 表单地址 */
params varchar(1000) not null,                  /* 参数，暂时不记录 */
ipAddress varchar(15),                         /* IP */
profileId varchar(100),                        /* 帐套ID */
loginUserId varchar(100),                       /* 登录用户ID */
requestId bigint not null default 0,            /* 请求ID */
formGuid varchar(50) default 0,
slVersion varchar(50) not null
)",
"create index dateTime on clientLog(dateTime)");

            // memory is decimal(5,1), so it holds values up to 9999.9; slVersion is optional here,
            // unlike in clientLog.
            CheckCreateTable(db, "clientInfo",
                @"create table clientInfo ( /* 客户端配置 */ 
                id int not null identity primary key,    /* ID */
	            type tinyint not null,                         /* 备用 */
	            dateTime dateTime not null,                    /* 服务端日期时间 */
	            clientDateTime dateTime not null,              /* 客户端日期时间 */
	            cpu varchar(100) not null,                   /* CPU */
	            memory decimal(5,1) not null default 0,                     /* 内存，单位G */
	            otherInfo text,                  /* 其它信息，如已安装软件 */
                os varchar(50),                                 /*客户操作系统编号*/
                loginUserId varchar(100),                       /* 登录用户ID */
                profileId varchar(100),                        /* 帐套ID */
                slVersion varchar(50)
            )", "create index dateTime on clientInfo(dateTime)");
        }
    }
}
