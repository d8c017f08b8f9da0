/*
 * Runs the stored procedure FzGetPdPrepare with a stock type, a date range and the current
 * operator, then adds a realdatetime text column built from the pdhour, pdminute and pdsecond
 * columns of each row. The two private methods only reshape the returned table.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.Common;
using System.Data.OleDb;

namespace CarpaServer.Stock.PanDian
{
    public class PdPrepareDataSourceHelper
    {
        DbHelper dbHelper;
        public PdPrepareDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Each of these keys must be present in queryParams: the indexer result has ToString
            // called on it directly, so a missing key fails here.
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["EndDate"].ToString());
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            // A branch id is sent only for a user with IsJmOperator. Every other user sends an
            // empty string.
            dbHelper.AddParameter("Branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "");

            DataTable dt = dbHelper.ExecuteProcedure("FzGetPdPrepare");
            // A null or empty result is returned unchanged, so in that case the caller gets no
            // realdatetime column.
            if (dt != null && dt.Rows.Count != 0)
            {
                dt = AddColumn(dt);
                
            }
            return dt;
        }

        private DataTable AddColumn(DataTable dt)
        {
            dt.Columns.Add("realdatetime");
            foreach (DataRow row in dt.Rows)
            {
                // Each part is padded to two digits. For example, pdhour "9", pdminute "5" and
                // pdsecond "30" give "09:05:30". A DBNull field turns into an empty string, so
                // all-null parts give "::".
                row["realdatetime"] = string.Format("{0}:{1}:{2}", FormatStr(row["pdhour"].ToString()),FormatStr(row["pdminute"].ToString()),FormatStr(row["pdsecond"].ToString()));
            }
            return dt;
        }

        /// <summary>
        /// Puts a leading zero in front of a single character only. Null or empty input comes back
        /// unchanged, and so does a string of two or more characters, so "123" stays "123".
        /// </summary>
        private string FormatStr(string str)
        {
            if (!String.IsNullOrEmpty(str))
            { 
                if(str.Length == 1)
                {
                    return string.Format("0{0}",str);
                }
                return str;
            }
            return str;
        }
    }
}
