/*
 * Exposes two SOAP web methods that execute SQL text sent by the caller against the application
 * database, gated by comparing a caller-supplied string to a fixed static value. Run executes a
 * statement and returns the count from ExecuteNonQuerySQL, or -1 when the check fails. Query runs
 * a select and returns every row serialized as JSON, or an empty string when the check fails. Each
 * call opens and disposes its own DbHelper.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;


namespace CarpaServer.ImportService
{
    /// <summary>
    /// 数据库导入接口       
    /// </summary>
    [WebService(Namespace = "http://localhost:3059/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class QueryService : System.Web.Services.WebService
    {
        /// <summary>
        /// Shared by all instances; the check compares it with String.Equals(string), which is
        /// ordinal, so case and whitespace must match exactly.
        /// </summary>
        private static string SERVICE_VALID_STR = "<IMPORT_SERVICE_VALID_STRING>";

        [WebMethod(EnableSession = true)]
        public int Run(string validStr, string sql)
        {
            if (!_IsValidStr(validStr))
            {
                return -1;
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        [WebMethod(EnableSession = true)]
        public string Query(string validStr, string sql)
        {
            if (!_IsValidStr(validStr))
            {
                return "";
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                System.Data.DataTable dataTable = dbHelper.ExecuteSQL(sql);
                // Passing 0 and Rows.Count converts every row, so the JSON carries the whole
                // result with no paging.
                object rows = Galbenia.Web.Script.DbHelper.DataTableToItemList(dataTable, 0, dataTable.Rows.Count);
                return Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance().Serialize(rows, Galbenia.Web.Ajax.JavaScriptSerializer.SerializationFormat.Json);
            }
        }

        private bool _IsValidStr(string validStr)
        {
            // Equals is called on the static field, so a null validStr returns false here instead
            // of throwing.
            if (SERVICE_VALID_STR.Equals(validStr))
            {
                return true;
            }
            return false;
        }
    }


}
