/*
 * Runs the FZGoodsWarn stored procedure for the stock limit warning grid and adds a RowsCount
 * column to the result.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
    public class UpDownWarnDataSourceHelper
    {
        private DbHelper dbHelper;
        public UpDownWarnDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The user ID and four page values are passed by position, so their order must match
            // the parameter order of FZGoodsWarn.
            return GetResultDataTable(dbHelper.ExecuteProcedure("FZGoodsWarn", AppUtils.UserInfo.UserID, queryParams["ctypeid"], queryParams["ktypeid"], queryParams["UpOrDown"], queryParams["ptypeid"]));

        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            // Adds a RowsCount column whose expression is the row count as a constant. With 25
            // rows, every row reads 25, and the value does not follow later row changes.
            int RowsCount = dt.Rows.Count;
            dt.Columns.Add("RowsCount", typeof(System.Int32), RowsCount.ToString());
            return dt;
        }
    }
}
