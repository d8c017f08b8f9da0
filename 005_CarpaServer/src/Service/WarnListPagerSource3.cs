/*
 * Feeds a warning grid from FZWarnArtotal, using named parameters Method 3, Mode 0 and today's
 * server date as yyyy-MM-dd, then appends a computed decimal column named quota.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [Serializable]
    [DelayQuery]
    public class WarnListPagerSource3 : XWDbPagerDataSource
    {
        public WarnListPagerSource3(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("Method", 3);
            dbHelper.AddParameter("Mode", 0);
            dbHelper.AddParameter("Date", DateTime.Today.ToString("yyyy-MM-dd"));
            DataTable dt = dbHelper.ExecuteProcedure("FZWarnArtotal");
            // quota is a DataColumn expression evaluated per row as artotal minus Arwarnup, so
            // 1500 and 1000 give 500. Both columns must exist in the procedure's result, or
            // setting the expression throws.
            DataColumn dcMoney = dt.Columns.Add("quota", Type.GetType("System.Decimal"));
            dcMoney.Expression = "artotal-Arwarnup";
            return dt;
        }
    }
}
