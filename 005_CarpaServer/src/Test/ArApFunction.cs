/*
 * Test helpers that run the _Web_Test procedure for the current user with the query's Flag entry.
 * The result variant also adds a decimal nTotal column, filled from each row's Total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Test
{
    /// <summary>
    /// Test helper; each call creates and disposes its own DbHelper.
    /// </summary>
    public class ArApFunction
    {
        public static DataTable doArApQueryTest(IDictionary<string, object> queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteProcedure("_Web_Test", new object[] { UserInfo.UserID, "", "", 0, queryParams["Flag"] });
            }
        }
        public static DataTable doArApQueryResultTest(IDictionary<string, object> queryParams)
        {
            DataTable dt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteProcedure("_Web_Test", new object[] { UserInfo.UserID, "", "", 0, queryParams["Flag"] });
            }
            // nTotal is parsed from Total's string form. A DBNull Total becomes an empty string,
            // which Convert.ToDecimal cannot parse, so one such row makes the whole call throw.
            dt.Columns.Add("nTotal", typeof(System.Decimal));
            foreach (DataRow dr in dt.Rows)
            {
                dr["nTotal"] = Convert.ToDecimal(dr["Total"].ToString());
            }
            return dt;
        }
    }
}
