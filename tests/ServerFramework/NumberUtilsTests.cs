using Galbenia.Common;
using Xunit;

namespace Tests.ServerFramework
{
    public class NumberUtilsTests
    {
        [Theory]
        [InlineData("12.0000", 0, 4, "12")]
        [InlineData("1.23456", 0, 4, "1.2346")]
        [InlineData("-1.5", 2, 2, "-1.50")]
        [InlineData("", 0, 4, "")]
        public void FormatKeepsTheDecimalsBetweenMinAndMax(string value, int min, int max, string expected)
        {
            Assert.Equal(expected, NumberUtils.Format(value, min, max));
        }
    }
}
