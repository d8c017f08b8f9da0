/*
 * Registers another database server in the ServerDbs table of the database named by curDb. Add
 * builds a connection string from the given address, login, password and catalog, and passes both
 * that string and the password through Encryption.Encrypt. It then inserts one row over the tray's
 * current connection and returns true when a row was written.
 */
using System;
using System.Web;
using CarpaServer.Help;
using Galbenia.Web.Ajax;

namespace CarpaServer.Tray
{
    public class AddServerService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 添加服务器数据库信息
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool Add(string curDb, string serverName, string ip, string pcName, string dbName, string dbLogin, string dbPwd)
        {
            // A null or empty curDb returns false before anything is built or written.
            if (string.IsNullOrEmpty(curDb)) return false;
            string connectionString = string.Format("Data Source={0};User ID={1};Password={2};Initial Catalog={3};Persist Security Info=True",
                ip, dbLogin, dbPwd, dbName);
            // The whole connection string, password included, is stored in encrypted form. dbPwd
            // is also encrypted on its own for the dbPwd column.
            connectionString = CarpaServer.Help.Encryption.Encrypt(connectionString);
            // A database name cannot be passed as a parameter to USE, so curDb is bracket-quoted
            // with every ] doubled. For example, ab]c becomes [ab]]c]. All the other values go in
            // as parameters.
            string sql = @"USE [" + curDb.Replace("]", "]]") + @"];INSERT INTO ServerDbs (name,ip,pcName,dbName,dbLogin,dbPwd,connectionString) VALUES (@name,@ip,@pcName,@dbName,@dbLogin,@dbPwd,@connectionString);";
            using (Galbenia.Web.Script.DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                dbHelper.AddParameter("@name", serverName);
                dbHelper.AddParameter("@ip", ip);
                dbHelper.AddParameter("@pcName", pcName);
                dbHelper.AddParameter("@dbName", dbName);
                dbHelper.AddParameter("@dbLogin", dbLogin);
                dbHelper.AddParameter("@dbPwd", Encryption.Encrypt(dbPwd));
                dbHelper.AddParameter("@connectionString", connectionString);
                // Returns true only when the batch reports at least one affected row.
                return dbHelper.ExecuteNonQuerySQL(sql) > 0;
            }
        }
    }
}
