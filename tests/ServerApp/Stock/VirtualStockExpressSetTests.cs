using System;
using CarpaServer.Stock;
using Xunit;

namespace Tests.ServerApp.Stock
{
    /// <summary>
    /// The virtual stock formula's check (VirtualStockExpressSetService.CheckSql) runs on the
    /// database only a formula of the set page's items and operators; another answers 1 (check
    /// failed) before the database is asked. No request runs here, so a formula that reaches the
    /// account database finds no session and throws.
    /// </summary>
    public class VirtualStockExpressSetTests
    {
        [Theory]
        [InlineData("isnull(qty,0)+")]
        [InlineData("isnull(qty,0)isnull(rqty,0)")]
        public void AnUnfinishedFormulaFailsTheCheckBeforeTheDatabase(string formula)
        {
            Assert.Equal(1, new VirtualStockExpressSetService().CheckSql(formula));
        }

        [Theory]
        [InlineData("isnull(qty,0)+isnull(buyorderqty,0)-isnull(saleorderqty,0)+isnull(rqty,0)-isnull(cqty,0)")]
        [InlineData("-isnull(lendqty,0)")]
        public void AFormulaOfTheItemsGoesToTheDatabase(string formula)
        {
            Assert.ThrowsAny<Exception>(() => new VirtualStockExpressSetService().CheckSql(formula));
        }
    }
}
