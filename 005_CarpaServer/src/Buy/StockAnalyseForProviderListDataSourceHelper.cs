/*
 * Runs FZGBUYList for the supplier statistics list and adds a JHBZ column holding each row's
 * percentage share of the total quantity. A blank btypeid is replaced by "00000", and PriceMode is
 * forced empty before the parameters are bound to the caller's DbHelper.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 供应商供货统计的助手
    /// </summary>
    public class StockAnalyseForProviderListDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockAnalyseForProviderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            if (queryParams["btypeid"].ToString() == "")
            {
                queryParams["btypeid"] = "00000";
            }
            queryParams["PriceMode"] = "";

            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("szStartDate", queryParams["StartDate"]);
            dbHelper.AddParameter("szEnddate", queryParams["Enddate"]);
            dbHelper.AddParameter("ifStop", queryParams["DisplayStoped"]);
            dbHelper.AddParameter("PriceMode", queryParams["PriceMode"]);
            dbHelper.AddParameter("SzEtypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("pricetype", queryParams["pricetype"]);
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);

            DataTable objTable = dbHelper.ExecuteProcedure("FZGBUYList");

            decimal total = 0;
            // JHBZ is added after the procedure returns, so it is computed here and not by the
            // database.
            objTable.Columns.Add("JHBZ", typeof(decimal));

            // The first pass must finish before the second, because each percentage needs the
            // grand total of all rows.
            foreach (DataRow row in objTable.Rows)
            {
                // DBNull.Value prints as an empty string, so null quantities are stored as 0 and
                // count as 0 in both passes.
                if (row["qty"].ToString() == "") row["qty"] = 0;
                total = total + Convert.ToDecimal(row["qty"]);
            }
            foreach (DataRow row in objTable.Rows)
            {
                // The share is rounded to two places, and is 0 when the total is 0 so there is no
                // division by zero. For example, a qty of 30 out of a total of 120 gives 30 / 120
                // * 100 = 25.00.
                row["JHBZ"] = (total == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(row["qty"]) / total * 100, 2));
            }
            return objTable;
        }
    }
}
