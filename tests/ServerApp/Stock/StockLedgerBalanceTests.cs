using System;
using System.Data;
using System.Reflection;
using CarpaServer.Stock;
using Xunit;

namespace Tests.ServerApp.Stock
{
    /// <summary>
    /// The stock ledger (GoodsStockForBillDetailService) keeps a running quantity from the opening
    /// balance: each row adds its inflow and takes off its outflow, a reversing bill's negative
    /// outflow included.
    /// </summary>
    public class StockLedgerBalanceTests
    {
        [Fact]
        public void ANegativeOutflowAddsToTheRunningQuantity()
        {
            GoodsStockForBillDetailDataSourceHelper helper = new GoodsStockForBillDetailDataSourceHelper(null);
            // The opening balances that DoQuery takes from the page before it runs the procedure.
            typeof(GoodsStockForBillDetailDataSourceHelper).GetField("qtystr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, "10");
            typeof(GoodsStockForBillDetailDataSourceHelper).GetField("totalstr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, "0");
            DataTable rows = new DataTable();
            foreach (string column in new[] { "QtyIn", "QtyOut", "Qty", "unitrate", "total" }) rows.Columns.Add(column, typeof(string));
            rows.Rows.Add("0", "-2", "0", "1", "0");
            rows.Rows.Add("0", "3", "0", "1", "0");

            DataTable ledger = helper.GetResultDataTable(rows);

            Assert.Equal(12m, Convert.ToDecimal(ledger.Rows[0]["Qty"]));
            Assert.Equal(9m, Convert.ToDecimal(ledger.Rows[1]["Qty"]));
        }
    }
}
