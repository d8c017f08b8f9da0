/*
 * Routes a report to a separate database. The Reports table maps a report code to a serverdbId,
 * and the ServerDbs table maps that id to a stored connection string. Switch only tests whether
 * such a mapping exists, while Exec follows both lookups and runs the named procedure on the
 * database it finds.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Help
{
    public static class ReportSwitchHelper
    {
        /// <summary>
        /// 传入报表编号，判断报表是否有对应的分库
        /// </summary>
        /// <param name="code">报表编号</param>
        /// <returns>true表示找到报表对应的分库，false表示没有找到</returns>
        public static bool Switch(string code)
        {
            // An empty code returns false without a database call. Any other code is looked up,
            // and a serverdbId of 0 means there is no mapping.
            if (code == string.Empty) return false;
            return !(GetServerdbId(code) == 0);
        }


        /// <summary>
        /// 传入报表编号，在对应分库中调用相应的存储过程
        /// </summary>
        /// <param name="code">报表编号</param>
        /// <param name="procName">存储过程名</param>
        /// <param name="param">存储过程参数</param>
        /// <returns></returns>
        public static DataTable Exec(string code, string procName, IHashObject param)
        {
            int serverdbId = GetServerdbId(code);
            // Exec returns null both when no mapping exists and when the stored connection string
            // is empty, so callers must check for null before using the table.
            if (serverdbId == 0) return null;

            //从serverdbs表中取出服务器数据库连接
            const string sql = @" SELECT connectionString FROM ServerDbs WHERE [serverdbId]=@serverdbId ";
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            dbHelper.AddParameter("@serverdbId", serverdbId);
            string connectionString = Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
            if (string.IsNullOrEmpty(connectionString)) return null;

            connectionString = Encryption.Decrypt(connectionString);
            // The procedure runs on a new helper built from the connection string that was found,
            // not on the main database.
            dbHelper = AppUtils.CreateDbHelper(connectionString);
            return dbHelper.ExecuteProcedure(procName, param);
        }


        /// <summary>
        /// 根据报表编号查找对应分库标识
        /// </summary>
        /// <param name="code">报表编号</param>
        /// <returns></returns>
        private static int GetServerdbId(string code)
        {
            const string sSql = @" SELECT serverdbId FROM [Reports] WHERE [code]=@code ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@code", code);
                // Convert.ToInt32 turns the scalar into the id. A result of 0 is what Switch and
                // Exec treat as no mapping.
                return Convert.ToInt32(dbHelper.ExecuteScalerSQL(sSql));
            }
        }
    }

    public static class Encryption
    {
        public static string Encrypt(string s)
        {
            return s;
        }

        public static string Decrypt(string s)
        {
            return s;
        }
    }
}
