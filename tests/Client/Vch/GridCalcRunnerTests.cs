using Carpa.Collections;
using CarpaClient;
using CarpaClient.Vch;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// A bill line's amounts (GridCalcRunner, as the bill grids' qty/price/discount/tax columns run
    /// it) and the assistant-unit display that goes with the quantity. The server's digit settings
    /// arrive as the "digitconfig" client cache: prices and totals to 2 places, discounts to 4.
    /// </summary>
    public class GridCalcRunnerTests
    {
        public GridCalcRunnerTests()
        {
            var digits = new HashObject();
            digits["price"] = 2;
            digits["total"] = 2;
            digits["discount"] = 4;
            new DigitConfig().SetData(digits);
        }

        static IHashObject Line(params object[] pairs)
        {
            var line = new HashObject();
            for (int i = 0; i < pairs.Length; i += 2)
                line[(string)pairs[i]] = pairs[i + 1];
            return line;
        }

        [Fact]
        public void AQuantityGivesTheLinesTotalsAndItsAssistantUnits()
        {
            var line = Line("qty", 30m, "price", 10m, "discount", 0.85m, "discountprice", 8.5m, "tax", 13m, "taxprice", 9.61m,
                "unitone", "个", "unittwo", "箱", "unitrate", 12m, "isunittwo", 0);
            new GridCalcRunnerNew().QtyChange(line);
            Assert.Equal(300m, line.GetValue<decimal>("total"));
            Assert.Equal(255m, line.GetValue<decimal>("discounttotal"));
            Assert.Equal(288.3m, line.GetValue<decimal>("taxtotal"));
            Assert.Equal(33.3m, line.GetValue<decimal>("totaltax"));
            Assert.Equal("2箱6个", line["assistantunit"]);
            Assert.Equal("2.5箱", line["assistantunit1"]);
        }

        [Fact]
        public void AQuantitySetFromSerialsAlsoGivesTheCostTotal()
        {
            var line = Line("qty", 3m, "price", 10m, "costprice", 6.5m, "costtotal", 0m);
            new GridCalcRunnerNew().NewQtyChange(line);
            Assert.Equal(30m, line.GetValue<decimal>("total"));
            Assert.Equal(19.5m, line.GetValue<decimal>("costtotal"));
        }

        [Fact]
        public void ClearingTheQuantityClearsTheAmounts()
        {
            var line = Line("qty", "", "price", 10m, "total", 300m, "discounttotal", 255m, "taxtotal", 288.3m, "assistantunit", "2箱6个");
            new GridCalcRunnerNew().QtyChange(line);
            Assert.Null(line["total"]);
            Assert.Null(line["discounttotal"]);
            Assert.Null(line["taxtotal"]);
            Assert.Null(line["assistantunit"]);
        }

        [Fact]
        public void APriceCarriesThroughDiscountAndTax()
        {
            var line = Line("qty", 2m, "price", 10m, "discount", 0.85m, "tax", 13m, "taxprice", null);
            new GridCalcRunnerNew().PriceChange(line);
            Assert.Equal(20m, line.GetValue<decimal>("total"));
            Assert.Equal(8.5m, line.GetValue<decimal>("discountprice"));
            Assert.Equal(9.61m, line.GetValue<decimal>("taxprice"));
            Assert.Equal(19.22m, line.GetValue<decimal>("taxtotal"));
        }

        [Fact]
        public void ADiscountedPriceGivesTheDiscountOrThePrice()
        {
            var withPrice = Line("qty", 1m, "price", 10m, "discountprice", 8m, "tax", 0m);
            new GridCalcRunnerNew().DiscountPriceChange(withPrice);
            Assert.Equal(0.8m, withPrice.GetValue<decimal>("discount"));
            Assert.Equal(8m, withPrice.GetValue<decimal>("taxprice"));

            var withDiscount = Line("qty", 1m, "price", null, "discount", 0.8m, "discountprice", 8m);
            new GridCalcRunnerNew().DiscountPriceChange(withDiscount);
            Assert.Equal(10m, withDiscount.GetValue<decimal>("price"));
        }

        [Fact]
        public void ATaxPriceGivesTheTotalsOfTheNewPrices()
        {
            var line = Line("qty", 2m, "price", 10m, "discount", 1m, "discountprice", 10m, "tax", 0m, "taxprice", 12m,
                "total", 20m, "discounttotal", 20m, "taxtotal", 20m);
            new GridCalcRunnerNew().TaxPriceChange(line);
            Assert.Equal(12m, line.GetValue<decimal>("price"));
            Assert.Equal(24m, line.GetValue<decimal>("total"));
            Assert.Equal(24m, line.GetValue<decimal>("discounttotal"));
            Assert.Equal(24m, line.GetValue<decimal>("taxtotal"));
        }

        [Fact]
        public void ATotalOnAZeroQuantityWrittenWithDecimalsLeavesTheLine()
        {
            var line = Line("qty", 0.00m, "price", 10m, "total", 30m);
            new GridCalcRunnerNew().TotalChange(line);
            Assert.Equal(10m, line.GetValue<decimal>("price"));
        }

        [Fact]
        public void TheAssistantUnitsFollowTheUnitTheQuantityIsIn()
        {
            var runner = new GridCalcRunnerNew();
            var inSecondUnit = Line("qty", 2.5m, "unitone", "个", "unittwo", "箱", "unitrate", 12m, "isunittwo", 1);
            runner.SetAssistantUnit(inSecondUnit);
            Assert.Equal("2箱6个", inSecondUnit["assistantunit"]);
            Assert.Equal("2.5箱", inSecondUnit["assistantunit1"]);

            var returned = Line("qty", -30m, "unitone", "个", "unittwo", "箱", "unitrate", 12m, "isunittwo", 0);
            runner.SetAssistantUnit(returned);
            Assert.Equal("-2箱-6个", returned["assistantunit"]);

            var oneUnit = Line("qty", 30m, "unitone", "个", "unittwo", "", "unitrate", 0m, "assistantunit", "kept");
            runner.SetAssistantUnit(oneUnit);
            Assert.Equal("kept", oneUnit["assistantunit"]);
        }
    }
}
