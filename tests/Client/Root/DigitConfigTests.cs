using System;
using Carpa.Collections;
using CarpaClient;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The digit settings the client caches under "digitconfig" (App registers DigitConfig for it).
    /// </summary>
    public class DigitConfigTests
    {
        static void Cache(params object[] pairs)
        {
            var config = new HashObject();
            for (int i = 0; i < pairs.Length; i += 2)
                config[(string)pairs[i]] = pairs[i + 1];
            new DigitConfig().SetData(config);
        }

        [Fact]
        public void CachedDigitsRoundAndFormatAQuantity()
        {
            Cache("qty", 2, "numberformatqty", 0);
            Assert.Equal(2.35m, DigitConfig.FormattingData(2.345m, DigitType.Qty));
            Assert.Equal("2.35", DigitConfig.FormaDigit(2.345m, DigitType.Qty));
        }

        [Fact]
        public void FormatDropsOrKeepsTrailingZerosByShowTypeAndZeroIsPlain()
        {
            Cache("price", 3, "numberformatprice", 0, "total", 2, "numberformattotal", 1);
            Assert.Equal("2.5", DigitConfig.FormaDigit(2.5m, DigitType.Price));
            Assert.Equal("2.50", DigitConfig.FormaDigit(2.5m, DigitType.Total));
            Assert.Equal("-1.01", DigitConfig.FormaDigit(-1.005m, DigitType.Total));
            Assert.Equal("0", DigitConfig.FormaDigit(0m, DigitType.Total));
            // a kind the cache does not name keeps ten digits
            Assert.Equal(1.1234567891m, DigitConfig.FormattingData(1.12345678905m, DigitType.Tax));
        }

        [Fact]
        public void CacheRefusesAValueThatIsNoHashObject()
        {
            Assert.Throws<Exception>(() => new DigitConfig().SetData("qty=2"));
            Assert.Throws<Exception>(() => new DigitConfig().SetData(null));
        }
    }
}
