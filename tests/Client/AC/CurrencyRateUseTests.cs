using CarpaClient.AC;
using Xunit;

namespace Tests.Client.AC
{
    /// <summary>
    /// A voucher's foreign-currency amount in the standard currency and back (the voucher bill's
    /// CurrencyRateUse), by the currency's rate rule.
    /// </summary>
    public class CurrencyRateUseTests
    {
        [Fact]
        public void ForeignAmountGivesStandardAmountByTheRateRule()
        {
            Assert.Equal(650m, new CurrencyRateUse(100m, 6.5m, EXCHANGE_RATE_RULE.MULTIPLY).GetStandardMoney());
            Assert.Equal(20m, new CurrencyRateUse(100m, 5m, EXCHANGE_RATE_RULE.DIVIDE).GetStandardMoney());
        }

        [Fact]
        public void StandardAmountGoesBackWithTheOppositeOperation()
        {
            var rate = new CurrencyRateUse();
            Assert.Equal(100m, rate.GetOriginalMoney(650m, 6.5m, EXCHANGE_RATE_RULE.MULTIPLY));
            Assert.Equal(500m, rate.GetOriginalMoney(100m, 5m, EXCHANGE_RATE_RULE.DIVIDE));
        }

        [Fact]
        public void MissingAmountOrRateGivesNoAmountAndZeroRateDividesToZero()
        {
            Assert.Null(new CurrencyRateUse(null, 6.5m, EXCHANGE_RATE_RULE.MULTIPLY).GetStandardMoney());
            Assert.Null(new CurrencyRateUse(100m, null, EXCHANGE_RATE_RULE.MULTIPLY).GetOriginalMoney());
            Assert.Equal(0m, new CurrencyRateUse(100m, 0m, EXCHANGE_RATE_RULE.DIVIDE).GetStandardMoney());
        }

        [Fact]
        public void RuleCodeOfTheConstructorAndOfIntTypeDifferForOtherCodes()
        {
            Assert.Equal(EXCHANGE_RATE_RULE.DIVIDE, new CurrencyRateUse(1m, 2m, 2).Type);
            var rate = new CurrencyRateUse { IntType = 2 };
            Assert.Equal(EXCHANGE_RATE_RULE.MULTIPLY, rate.Type);
            rate.IntType = 1;
            Assert.Equal(EXCHANGE_RATE_RULE.DIVIDE, rate.Type);
        }
    }
}
