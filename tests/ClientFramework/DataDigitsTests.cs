using System.Globalization;
using DalreMex.SysUtils;
using Xunit;

namespace Tests.ClientFramework
{
    public class DataDigitsTests
    {
        [Theory]
        [InlineData(0, 2, "1.235", "1.24")]
        [InlineData(0, 2, "-1.235", "-1.24")]
        [InlineData(0, -2, "1234", "1200")]
        [InlineData(1, 2, "1.231", "1.24")]
        [InlineData(1, 2, "-1.231", "-1.24")]
        [InlineData(2, 2, "1.239", "1.23")]
        [InlineData(2, 2, "-1.239", "-1.23")]
        [InlineData(7, 2, "1.239", "1.239")]
        public void RoundRoundsCeilsAndFloorsToTheScale(int mode, int scale, string value, string expected)
        {
            Assert.Equal(decimal.Parse(expected, CultureInfo.InvariantCulture), DataDigits.Round(mode, scale, decimal.Parse(value, CultureInfo.InvariantCulture)));
        }
    }
}
