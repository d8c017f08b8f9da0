/*
 * Runs the stored procedure Web_IncExpListQuery on a DbHelper the caller owns. It passes
 * positional arguments read from a parameter dictionary, followed by the current user ID.
 */
using Galbenia.Web.Script;
using System.Collections.Generic;
using System.Data;

namespace CarpaServer.Account
{
    public class InExpListHelper
    {
        private DbHelper dbHelper;
        public InExpListHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            var result = new DataTable();
            // Argument order must match the procedure's parameter order. A type of "income"
            // becomes 0 and anything else becomes 1. Every key read here must exist in the
            // dictionary.
            result = dbHelper.ExecuteProcedure("Web_IncExpListQuery",
                queryParams["type"].ToString() == "income" ? 0 : 1,
                queryParams["atypeid"],
                queryParams["startdate"],
                queryParams["enddate"],
                queryParams["btypeid"],
                queryParams["etypeid"],
                queryParams["stypeid"],
                UserInfo.UserID);
            return result;
        }
    }
}
