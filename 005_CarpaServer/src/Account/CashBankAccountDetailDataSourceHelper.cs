/*
 * Builds a ledger detail table for one account. It calls FZMXZBGetAllList, optionally drops rows
 * whose RedOld is T, then adds a running balance column yue. That column is seeded from
 * GetBalanceValue, which the page service also calls on its own to show the opening figure.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    public class CashBankAccountDetailDataSourceHelper
    {

        DbHelper dbHelper;
        public CashBankAccountDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred must be present and hold a boxed bool, or the cast throws.
            bool ifshowred = (bool)queryParams["ifshowred"];
            // Only the account, dates, branch and operator vary. The other procedure arguments are
            // fixed blanks or constants.
            dbHelper.AddParameter("cMode", "A");
            dbHelper.AddParameter("szAtypeId", queryParams["atypeid"]);
            dbHelper.AddParameter("szPtypeId", "");
            dbHelper.AddParameter("szBtypeId", "");
            dbHelper.AddParameter("szEtypeId", "");
            dbHelper.AddParameter("szKtypeId", "");
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            dbHelper.AddParameter("Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable table = dbHelper.ExecuteProcedure("FZMXZBGetAllList");
            // Rows are filtered before the balance is computed, so yue sums only the rows that are
            // kept.
            if (ifshowred == false)
            {
                table = this.FormatData(table);
            }
            // The opening balance is taken for the same branch and account at the start date.
            decimal bTotal = GetBalanceValue(queryParams["ctypeid"].ToString(), queryParams["atypeid"].ToString(), queryParams["startdate"].ToString());
            table.Columns.Add("yue", typeof(decimal));
            decimal dd = 0;
            foreach (DataRow row in table.Rows)
            {
                // Adds increase minus reduce to the sum so far, then adds the opening balance. For
                // example, opening 100 with rows (50, 0) and (0, 30) gives yue 150 then 120.
                // DBNull in either column makes Convert.ToDecimal throw.
                dd = dd + Convert.ToDecimal(row["increase"]) - Convert.ToDecimal(row["reduce"]);
                row["yue"] = dd + bTotal;
            }
            return table;
        }

        private DataTable FormatData(DataTable table)
        {
            DataView view = table.DefaultView;
            // Keeps rows whose RedOld is not T. ToTable copies them into a new table, which then
            // replaces the original.
            view.RowFilter = "RedOld <>'T' ";
            table = view.ToTable();
            return table;
        }

        /// <summary>
        /// Returns the dTotal output of FZGetCurrentTotal for the account, branch and date. It
        /// opens its own connection and runs the call in a transaction, so it does not depend on
        /// the caller's DbHelper.
        /// </summary>
        public static decimal GetBalanceValue(string szBranchid, string szAtypeid, string startDate)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect", "AType");
                    dbHelper.AddParameter("szAtypeid", szAtypeid);
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", "");
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", startDate);
                    dbHelper.AddOutputParameter("dQty", 0d);
                    dbHelper.AddOutputParameter("dTotal", 0d);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                   
                    IHashObject record;
                    int flag = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out record);
                    dbHelper.CommitTransaction();

                    // dTotal is read from the output parameters, which were seeded with 0.
                    return record.GetValue<decimal>("dTotal");
                }
                catch
                {
                    throw;
                }
            }
        }
    }

}
