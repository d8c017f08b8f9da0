using CarpaClient.AC;
using Xunit;

namespace Tests.Client.AC
{
    /// <summary>
    /// The amount in capital numerals that the voucher bill shows under a balanced voucher
    /// (VoucherBillAction's "totalUpper"), by the client's MoneyConvertToUpper.
    /// </summary>
    public class MoneyConvertToUpperTests
    {
        [Fact]
        public void BalancedTotalIsWrittenInCapitalNumerals()
        {
            Assert.Equal("壹仟零伍元伍角", MoneyConvertToUpper.ConvertUppercase(1005.5m));
        }

        [Theory]
        [InlineData("-3", "负叁元整")]
        [InlineData("12.50", "壹拾贰元伍角零分")]
        [InlineData("3.3333333333333333333333333333", "叁元叁角叁分")]
        [InlineData("1000000000000", "面值太大,不能转换")]
        public void SignCentsAndTooLargeAmounts(string amount, string words)
        {
            Assert.Equal(words, MoneyConvertToUpper.ConvertUppercase(decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
