using CarpaServer.AC;
using Xunit;

namespace Tests.ServerApp.AC
{
    /// <summary>
    /// The amount in words that the voucher bill shows (VoucherBillService's "totalupper").
    /// </summary>
    public class MoneyConvertToUpperTests
    {
        [Theory]
        [InlineData("105", "壹佰零伍元整")]
        [InlineData("100", "壹佰元整")]
        [InlineData("12.50", "壹拾贰元伍角零分")]
        [InlineData("0.5", "零元伍角")]
        [InlineData("-3", "负叁元整")]
        [InlineData("100020", "壹拾万零贰拾元整")]
        public void WritesTheAmountInCapitalNumerals(string amount, string words)
        {
            Assert.Equal(words, MoneyConvertToUpper.ConvertUppercase(decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void RefusesMoreThanTwelveIntegerDigits()
        {
            Assert.Equal("面值太大,不能转换", MoneyConvertToUpper.ConvertUppercase(1000000000000m));
        }
    }
}
