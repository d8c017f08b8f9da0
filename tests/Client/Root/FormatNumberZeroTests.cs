using CarpaClient;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The opening-stock goods editor (Ini/IniGoodsEditAction) adds up each line's amount rounded
    /// to the total's digits; the pages show numbers of a kind through FormatNumberZeroString.
    /// </summary>
    public class FormatNumberZeroTests
    {
        [Fact]
        public void LineAmountRoundsToTheDigitsOfItsKindAwayFromZero()
        {
            AppUtils.Pub_Total = 2;
            AppUtils.Pub_Price = 4;
            Assert.Equal(37.04m, AppUtils.FormatNumberZero(3 * 12.345m, "total", 0));
            Assert.Equal(-37.04m, AppUtils.FormatNumberZero(-37.035m, "TOTAL", 0));
            // a kind with no digit setting takes the digits given
            Assert.Equal(10.3m, AppUtils.FormatNumberZero(10.25m, "other", 1));
            Assert.Equal("1234.5", AppUtils.FormatNumberZeroString(1234.50m, "price", 0));
            Assert.Equal("10000000", AppUtils.FormatNumberZeroString(10000000m, "other", 0));
            Assert.Equal("0", AppUtils.FormatNumberZeroString(null, "price", 0));
        }
    }
}
