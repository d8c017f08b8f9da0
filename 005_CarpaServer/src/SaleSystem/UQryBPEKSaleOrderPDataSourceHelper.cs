/*
 * Runs FN_FZPHBGetPBEK with named parameters from the query and the current user, then adds three
 * computed columns to the result. FormatData makes two passes over the rows: the first sums total
 * and CostTotal across the whole table, and the second uses those sums for each row's margin and
 * percentage shares.
 */
using System;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQryBPEKSaleOrderPDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryBPEKSaleOrderPDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@cMode", "P");
            // A null ptypeid is sent as an empty string; the other filters pass through as given.
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"] == null ? "" : queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            var resultTable = new DataTable();
            resultTable = dbHelper.ExecuteProcedure("FN_FZPHBGetPBEK");
            return FormatData(resultTable);
           }

        private DataTable FormatData(DataTable table)
        {
            decimal mlTotal = 0;
            decimal Total = 0;
            decimal costTotal = 0;
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                // Every row needs numeric total and CostTotal values, because Convert.ToDecimal
                // throws on DBNull.
                Total = Total + Convert.ToDecimal(row["total"]);
                costTotal = costTotal + Convert.ToDecimal(row["CostTotal"]);
            }
            foreach (DataRow row in table.Rows)
            {
                mlTotal = Convert.ToDecimal(row["total"]) - Convert.ToDecimal(row["CostTotal"]);
           
                row["mltotal"] = mlTotal;
                if (Total == 0)
                {
                    row["xsbz"] = DBNull.Value;

                }
                else
                {
                    // The row's share of all sales, rounded to two places. Rows of 200 and 300
                    // give a Total of 500, so the first row gets 40.00. A zero Total yields DBNull
                    // instead.
                    row["xsbz"] = NumberUtils.Round(Convert.ToDecimal(row["total"]) / Total * 100, 2);
                }
                if ((Total - costTotal) == 0)
                {
                    row["mlbz"] = DBNull.Value;
                }
                else
                {
                    // The row margin over the overall margin. A row with total 200 and cost 150
                    // (margin 50), in a table whose totals are 500 and 400 (margin 100), gets
                    // 50.00.
                    row["mlbz"] =NumberUtils.Round(mlTotal / (Total - costTotal) * 100, 2);
                }
             }
         return table;
        }
    }
}
