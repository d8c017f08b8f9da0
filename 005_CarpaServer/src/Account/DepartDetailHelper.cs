/*
 * Runs Web_AtypeDepartBillDetailQuery in two modes selected by Flag. With Flag "00", GetTotal00
 * reads only the output total. With an empty Flag, DoQuery gets detail rows plus an output total,
 * then turns that total into the starting point of a running balance over the rows.
 */
using System;

using System.Data;

using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class DepartDetailHelper
    {
        private DbHelper dbHelper;

        public DepartDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Writes Flag and total into the caller's queryParams before the call, so the same object
        /// can be passed to GetTotal00 and then here; each method resets Flag to its own mode.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams, out decimal totalOut)
        {
            decimal zero = 0.00m;
            IHashObject outParams = new HashObject();
            outParams["total"] = zero;
            DataTable dt = new DataTable();

            queryParams["Flag"] = "";
            queryParams["total"] = zero;
            dt = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_AtypeDepartBillDetailQuery", queryParams, out outParams);
            totalOut = Convert.ToDecimal(outParams["total"]);

            return FormatData(dt, totalOut);
        }

        // 累计余额 = 期初 + 逐行发生额
        private DataTable FormatData(DataTable table, decimal total00)
        {
            // Rows are accumulated in table order. Example: a starting total of 100 and lttotal
            // values 20 and -5 give jetotal 120, then 115. An empty table is returned unchanged.
            decimal balance = 0.00m;
            balance += total00;

            foreach (DataRow row in table.Rows)
            {
                balance += Convert.ToDecimal(row["lttotal"]);
                row["jetotal"] = balance;
            }

            return table;
        }

        public static decimal GetTotal00(IHashObject queryParams)
        {
            decimal zero = 0.00m;
            decimal total00 = 0.00m;
            IHashObject outParams = new HashObject();
            outParams["total"] = zero;

            // Flag "00" makes this a total-only call; any rows the procedure might return are not
            // used.
            queryParams["Flag"] = "00";
            queryParams["total"] = zero;
            AppUtilsFunction.ExecuteOutputParameterProcedureAndReturnValue("Web_AtypeDepartBillDetailQuery", queryParams, out outParams);

            total00 = Convert.ToDecimal(outParams["total"]) != 0 ? Convert.ToDecimal(outParams["total"]) : 0m;
            return total00;
        }
    }
}
