/*
 * Ajax service behind the backup/restore page, reachable only after login; each web method passes
 * through to TrayAppUtils or runs SQL on the server connection in
 * TrayAppUtils.CurrentConnectionString. A restore first checks that the target database exists,
 * reads the backup's file list with RESTORE FILELISTONLY, then builds one RESTORE DATABASE batch
 * that moves the first two logical files to paths derived from the database name. CheckSqlProcess
 * and ClearSqlProcess let the page find and end sessions in a database, since a restore with
 * REPLACE needs the database to be free of other users.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Galbenia.Web.Script; 
using Galbenia.Web.Ajax;

namespace CarpaServer.Tray
{/// <summary>
    /// 备份/恢复数据页面的Ajax后台服务
    /// </summary>
    [NeedLogin]
    public class RestoreDataService : PageService
    {
        /// <summary>
        /// The manager flag is set before base initialisation, so it is already true while the base
        /// class initialises and for every web method of this page.
        /// </summary>
        public override void Initialize()
        {
            TrayAppUtils.IsManager = true;
            base.Initialize();
        }

        /// <summary>
        /// 你所有可选用的数据库列表  任何
        /// </summary>
        /// <returns>结果包含数据库列表和上次备份的数据库</returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList DataBases()
        {
            return TrayAppUtils.DataALLBases();
        }

        /// 当前操作是否通过WEB服务器发送的会话
        [WebMethod,NeedSyncProxy]
        public bool IsWebHostSepre()
        {
            return TrayAppUtils.IsWebHostSep();
        }

        /// <summary>
        /// 还原数据
        /// </summary>
        /// <param name="pdata">还原数据所需的参数
        /// BackupFileLen 备份数据库文件的固定长度
        /// </param>
        /// <returns>还原是否成功</returns>
        [WebMethod , NeedSyncProxy]
        public bool ReStoreData(IHashObject pdata)
        {
            // result stays false unless the RESTORE batch runs, so a backup whose file list has
            // fewer than two rows returns false with no message.
            bool result = false;
            try
            {
                using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    helper.Dispose();
                    StringBuilder strsql = new StringBuilder();
                    // pdata is expected to hold databaseName and sPath; a database not found by
                    // ExistDataBase shows a message and returns false without reading the backup.
                    if (TrayAppUtils.ExistDataBase(pdata.GetValue<string>("databaseName")) > 0)
                    {
                        strsql.Append(" use master  ");
                        // Single quotes in the path are doubled so it stays inside the SQL string
                        // literal; the query returns one row per logical file in the backup.
                        strsql.Append("  RESTORE FILELISTONLY FROM disk ='");
                        strsql.Append((pdata.GetValue<string>("sPath") ?? string.Empty).Replace("'", "''"));
                        strsql.Append("'");

                        IHashObjectList IHLIST = helper.Select(strsql.ToString());
                        // Rows 0 and 1 are taken as the data file and the log file, in the order
                        // FILELISTONLY returns them; any further files in the backup get no MOVE
                        // clause.
                        if (IHLIST.Count > 1)
                        {
                            //数据文件放置绝对路径
                            String strMDFPath = TrayAppUtils.getRestoreALLDataBaseDirectory(pdata.GetValue<string>("databaseName").ToString(), 1);
                            //日志文件存储物理路径
                            String strLDFPath = TrayAppUtils.getRestoreALLDataBaseDirectory(pdata.GetValue<string>("databaseName").ToString(), 2);
                             //目标数据文件的表示路径
                            String strFMDFPath = TrayAppUtils.getRestoreDataBaseDirectory(pdata.GetValue<string>("databaseName").ToString());
                            

                            // The builder is emptied so the same instance now holds the restore
                            // batch.
                            strsql.Remove(0, strsql.Length);
                            strsql.Append(" use master  "); 

                            strsql.Append(" RESTORE DATABASE [");
                            // Closing brackets are doubled to keep the name inside the bracketed
                            // identifier; if databaseName is absent the default is today's date as
                            // yyyyMMdd.
                            strsql.Append((pdata.GetValue<string>("databaseName", DateTime.Today.ToString("yyyyMMdd")) ?? string.Empty).Replace("]", "]]"));
                            strsql.Append("] FROM DISK ='");
                            strsql.Append((pdata.GetValue<string>("sPath", "") ?? string.Empty).Replace("'", "''"));
                            strsql.Append("' WITH ");
                            strsql.Append(" REPLACE,");
                            strsql.Append(" FILE =  ");
                            // The result of TrayAppUtils.RestorePosition is written unquoted as
                            // the FILE number, which picks the backup set within the file.
                            strsql.Append(TrayAppUtils.RestorePosition(pdata.GetValue<string>("sPath", "")));
                            strsql.Append("  ,NOUNLOAD ,  RESTART ,  STATS = 10,  RECOVERY ,REPLACE, ");
                            // The MOVE clauses place the backup's logical data and log files at
                            // the paths computed above instead of the physical paths recorded in
                            // the backup.
                            strsql.Append(" MOVE '");
                            strsql.Append(Convert.ToString(IHLIST[0]["logicalname"]).Replace("'", "''"));
                            strsql.Append("' TO '");
                            strsql.Append(strMDFPath);
                            strsql.Append("',");
                            strsql.Append(" MOVE '");
                            strsql.Append(Convert.ToString(IHLIST[1]["logicalname"]).Replace("'", "''"));
                            strsql.Append("' TO '");
                            strsql.Append(strLDFPath);
                            strsql.Append("'");
                            helper.ExecuteNonQuerySQL(strsql.ToString());
                            result = true;
                            // Empties every SqlClient connection pool, so pooled connections
                            // opened before the restore are not handed out again afterward.
                            System.Data.SqlClient.SqlConnection.ClearAllPools();
                        }
                    }
                    else
                    {
                        TrayAppUtils.MessageBox("数据库已经从数据库服务器连接中分离！");
                        result = false;
                    }
                    return result;
                }
            }
            catch
            {
                // Any exception, from the file list query or from the restore itself, ends here:
                // the user sees the possible causes and the call returns false.
                TrayAppUtils.MessageBox("还原失败，可能存在下列情况之一：\n\n1、数据库正在使用,不允许还原操作，请用备份文件创建新账套即可!\n2、数据库为新创建数据库，需要等待10分钟后方可进行还原操作！；");
                return false;
            }
        }
        //得到数据库的具体名称  U2
        [WebMethod, NeedSyncProxy]
        public string LocalDataName()
        {
            return TrayAppUtils.LocalDataName();

        }
        //判断是否是有效的数据库租套  U2
        [WebMethod, NeedSyncProxy]
        public string IsCorrectDatabase(string database)
        {
            // Returns null when ZTInfo finds the database and AppUtils.productName otherwise, so
            // callers test for null rather than for a boolean.
            bool result = TrayAppUtils.ZTInfo(database) != null;
            if (result)
                return null;
            else
                return AppUtils.productName;
        }

        [NeedSyncProxy, WebMethod]
        public bool PathExists(string datFileName)
        {
            return TrayAppUtils.PathExists(datFileName);
        }
        [NeedSyncProxy, WebMethod]
        public bool DirectoryExists(string datFileName)
        {
            return TrayAppUtils.DirectoryExists(datFileName);
        }

        [WebMethod, NeedSyncProxy]
        public bool Test(string datFileName)
        {
            // Performs the same check as DirectoryExists.
            return TrayAppUtils.DirectoryExists(datFileName);
        }

        /// <summary>检查当前服务器数据库进程
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool CheckSqlProcess(String DataName)
        {
            // DB_ID gives NULL for an unknown name, so no rows match and the method returns false;
            // any session in the named database makes it true.
            string sSql = "select * from sysprocesses where dbid=DB_ID(@dataname)";
            using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                helper.AddParameter("@dataname", DataName);
                DataTable dt = helper.ExecuteSQL(sSql);
                if (dt.Rows.Count != 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>塌陷数据库进程
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool ClearSqlProcess(String DataName)
        {
            using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                try
                {
                    // The database name is the procedure's only argument; any error is reported as
                    // false.
                    helper.ExecuteNonQueryProcedure("GP_ClearProcess", DataName);//清空 数据库 进程
                    return true;
                }
                catch
                {
                    return false;
                }
                finally { }
            }
        }
    }              
}
