using Carpa.Collections;
using CarpaClient.Vch;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The price base data's rules: from the price the user quoted (baojiamode 0 price, 1 discounted
    /// price, else tax price), the discount and the tax rate, the other two prices of a line.
    /// (Paths that reach UIUtils.CheckError are left out: UIUtils holds a WPF field, which Mono cannot load.)
    /// </summary>
    public class PriceBaseDataRunnerTests
    {
        static IHashObject Line(string mode, params object[] pairs)
        {
            var line = new HashObject();
            line["baojiamode"] = mode;
            for (int i = 0; i < pairs.Length; i += 2)
                line[(string)pairs[i]] = pairs[i + 1];
            return line;
        }

        [Fact]
        public void AQuotedPriceGivesTheDiscountedAndTheTaxPrice()
        {
            var line = PriceBaseDataRunner.GetPriceByBaojiaMode(Line("0", "price", 100m, "discount", 0.9m, "tax", 13m), true, true);
            Assert.Equal(90m, line.GetValue<decimal>("curmdiscountprice"));
            Assert.Equal(101.7m, line.GetValue<decimal>("curmtaxprice"));
        }

        [Fact]
        public void ANewTaxRateOrDiscountRepricesFromTheQuote()
        {
            var price = PriceBaseDataRunner.GetPriceByTax(Line("0", "price", 100m, "discount", 0.9m, "tax", 13m));
            Assert.Equal(101.7m, price.GetValue<decimal>("curmtaxprice"));

            var discounted = PriceBaseDataRunner.GetPriceByTax(Line("1", "curmdiscountprice", 90m, "tax", 13m));
            Assert.Equal(101.7m, discounted.GetValue<decimal>("curmtaxprice"));

            var newDiscount = PriceBaseDataRunner.GetPriceByDiscount(Line("0", "price", 100m, "discount", 0.5m, "tax", 13m));
            Assert.Equal(50m, newDiscount.GetValue<decimal>("curmdiscountprice"));
            Assert.Equal(56.5m, newDiscount.GetValue<decimal>("curmtaxprice"));
        }

        [Fact]
        public void WithoutDiscountAndTaxTheThreePricesAreOne()
        {
            var line = PriceBaseDataRunner.GetPriceByBaojiaMode(Line("0", "price", 100m, "discount", 0.9m, "tax", 13m), false, false);
            Assert.Equal(1m, line.GetValue<decimal>("discount"));
            Assert.Equal(0m, line.GetValue<decimal>("tax"));
            Assert.Equal(100m, line.GetValue<decimal>("curmdiscountprice"));
            Assert.Equal(100m, line.GetValue<decimal>("curmtaxprice"));
        }

        [Fact]
        public void ClearingTheQuoteClearsWhatIsDerivedFromIt()
        {
            var line = PriceBaseDataRunner.GetPriceByBaojiaMode(Line("0", "price", "", "curmdiscountprice", 90m, "curmtaxprice", 101.7m, "discount", 0.9m), true, true);
            Assert.Equal("", line["curmdiscountprice"]);
            Assert.Equal("", line["curmtaxprice"]);

            var noDiscount = PriceBaseDataRunner.GetPriceByDiscount(Line("1", "curmdiscountprice", 90m, "price", 100m, "discount", ""));
            Assert.Null(noDiscount["price"]);

            var noTax = PriceBaseDataRunner.GetPriceByTax(Line("2", "curmtaxprice", 113m, "curmdiscountprice", 100m, "price", 125m, "tax", null));
            Assert.Null(noTax["curmdiscountprice"]);
            Assert.Null(noTax["price"]);

            var noTaxPrice = PriceBaseDataRunner.GetPriceByBaojiaMode(Line("2", "curmtaxprice", "", "curmdiscountprice", 100m, "price", 125m, "discount", 0.8m, "tax", 13m), true, true);
            Assert.Equal("", noTaxPrice["curmdiscountprice"]);
            Assert.Equal("", noTaxPrice["price"]);
        }

        [Fact]
        public void ANewTaxRateWithTheDiscountClearedKeepsTheTaxPrice()
        {
            var line = PriceBaseDataRunner.GetPriceByTax(Line("0", "price", 100m, "discount", "", "tax", 13m, "curmtaxprice", 101.7m));
            Assert.Equal(101.7m, line.GetValue<decimal>("curmtaxprice"));
        }
    }
}
