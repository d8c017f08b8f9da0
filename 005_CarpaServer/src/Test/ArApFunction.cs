using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Test
{
    /// <summary>
    /// Test helper; one static DbHelper, created when the type is first used, is shared by every
    /// call.
    /// </summary>
    public class ArApFunction
    {
        private static DbHelper dbHelper = AppUtils.CreateDbHelper();
        public static DataTable doArApQueryTest(IDictionary<string, object> queryParams)
        {
            // Only the "Flag" entry is read; without that key the indexer throws
            // KeyNotFoundException.
            return dbHelper.ExecuteProcedure("_Web_Test", new object[] { UserInfo.UserID, "", "", 0, queryParams["Flag"] });
        }
        public static DataTable doArApQueryResultTest(IDictionary<string, object> queryParams)
        {
            DataTable dt= dbHelper.ExecuteProcedure("_Web_Test", new object[] { UserInfo.UserID, "", "", 0, queryParams["Flag"] });
            dt.Columns.Add("nTotal", typeof(System.Decimal));
            foreach (DataRow dr in dt.Rows)
            {
                // nTotal is Total parsed to decimal; a null Total becomes "" and throws
                // FormatException.
                dr["nTotal"] = Convert.ToDecimal(dr["Total"].ToString());
            }
            return dt;
        }
    }
}
