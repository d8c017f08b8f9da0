/*
 * Lets a logged-in client list databases, check backup file and folder paths, and run a manual SQL
 * Server full backup. Most methods pass straight through to TrayAppUtils. backupData builds a
 * BACKUP DATABASE statement from the posted hash and runs it against master, using a DbHelper on
 * TrayAppUtils.CurrentConnectionString. On success it clears the SqlClient connection pools. Any
 * failure is shown through TrayAppUtils.MessageBox and turned into a false result, so callers
 * never see the exception.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Carpa;
using System.Data.SqlClient;
using System.Data;

namespace CarpaServer.Tray
{
    //自动备份
    [NeedLogin()]
    public class BackUpDataService : PageService
    {
        public override void Initialize()
        {
            
            // The flag is set before base.Initialize() runs, so it is already in place during the
            // base page setup.
            TrayAppUtils.IsManager = true;
            base.Initialize();
        }

        /// <summary>
        ///获取数据库列表
        /// </summary>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public IHashObjectList DataBases()
        {
            return TrayAppUtils.DataALLBases();
        }

        /// <summary>
        /// 判断备份文件格式是否合乎商宝3.0或者5.0文件格式
        /// </summary>
        /// <param name="pathInfo"></param>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public bool IsFileName(string pathInfo)
        {
            return TrayAppUtils.IsFileName(pathInfo);
        }

        /// <summary>
        /// 是否是Web服务器和数据库服务器分离部署
        /// </summary>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public bool IsWebHostSepre()
        {
            return TrayAppUtils.IsWebHostSep();
        }

        /// <summary>
        /// 手工备份
        /// </summary>
        /// <param name="pdata"></param>
        [WebMethod(), NeedSyncProxy]
        public bool backupData(IHashObject pdata )
        {
            try
            {
                // The helper is disposed when the using block ends, on both the success path and
                // the exception path.
                using (DbHelper helper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                    strSQL.Append(" use master  ");
                    strSQL.Append(" backup database [");
                    // If databaseName is absent, it falls back to today's date as eight digits
                    // (yyyyMMdd). SqlName doubles any ']', so the name a]b becomes [a]]b] and
                    // cannot close the bracket early.
                    strSQL.Append(SqlName(pdata.GetValue<string>("databaseName", DateTime.Today.ToString("yyyyMMdd"))));
                    strSQL.Append("] TO DISK ='"); 
                    // sPath defaults to an empty string. SqlText doubles single quotes, so a path
                    // such as D:\it's\x.bak is sent as D:\it''s\x.bak inside the literal.
                    strSQL.Append(SqlText(pdata.GetValue<string>("sPath", "")));
                    // FORMAT and INIT make SQL Server overwrite the target media rather than
                    // append another backup set to it.
                    strSQL.Append("' WITH FORMAT ,INIT,NAME ='");
                    strSQL.Append(SqlText(pdata.GetValue<string>("databaseName", DateTime.Today.ToString("yyyyMMdd"))));
                    strSQL.Append("'");
                    
                    helper.ExecuteNonQuerySQL(strSQL.ToString());
                    
                    // This is reached only after the backup statement has run without throwing.
                    System.Data.SqlClient.SqlConnection.ClearAllPools();
                    return true;
                }
            }
            catch
            {
                // The message text depends on whether the web server and database server are
                // deployed separately.
                if (IsWebHostSepre())
                {
                    TrayAppUtils.MessageBox("无法进行备份，当前系统的布署采用了Web服务器和数据库服务器分离,可能存在下列情况之一：\n\n1、备份路径错误；\n2、文件名是否正确； \n3、文件夹是否具有写入权限,若无权限，请添加文件夹NETWORK SERVICE权限；");
                }
                else
                {
                    TrayAppUtils.MessageBox("无法进行备份，可能存在下列情况之一：\n\n1、备份路径错误；\n2、文件名是否正确； \n3、文件夹是否具有写入权限,若无权限，请添加文件夹NETWORK SERVICE权限；");
                }
                return false;
           }
        }

        /// <summary>
        /// 检测是否文件是否存在
        /// </summary>
        /// <param name="datFileName"></param>
        /// <returns></returns>
        [WebMethod(),NeedSyncProxy]
        public bool PathExists(string datFileName)
        {
            return TrayAppUtils.PathExists(datFileName);
        }

        /// <summary>
        /// 检测是否文件夹是否存在
        /// </summary>
        /// <param name="datFileName"></param>
        /// <returns></returns>
        [WebMethod(), NeedSyncProxy]
        public bool DirectoryExists(string datFileName)
        {
            return TrayAppUtils.DirectoryExists(datFileName);
        }

        //SQL字符串常量中的单引号转义
        private static string SqlText(string value)
        {
            // A null value passes through unchanged. Otherwise every ' becomes '' so the value
            // stays inside a quoted T-SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }

        //方括号标识符中的右括号转义
        private static string SqlName(string value)
        {
            // A null value passes through unchanged. Otherwise every ] becomes ]] so the value
            // stays inside a [bracketed] identifier.
            return value == null ? null : value.Replace("]", "]]");
        }

    }
}
