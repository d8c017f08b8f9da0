using CarpaServer.Stock;
using Xunit;

namespace Tests.ServerApp.Stock
{
    /// <summary>
    /// Quantities shown with their units (StockUtils.GetQtyAssistant) drop only the trailing zeros
    /// of the fraction, as the database's four decimals give them.
    /// </summary>
    public class StockQtyTextTests
    {
        [Fact]
        public void OnlyTrailingZerosOfTheFractionAreDropped()
        {
            Assert.Equal("3.05", StockUtils.MyFormat(3.0500m));
            Assert.Equal("3", StockUtils.MyFormat(3.0000m));
        }
    }
}
