using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Controls;
using Xunit;

namespace Tests.Client.Controls
{
    /// <summary>
    /// The size-grid's row calculation (DressGrid hands each edited row to it): a changed price,
    /// quantity or tax-inclusive total recomputes the row's other money fields, each rounded to
    /// its field's digits.
    /// </summary>
    public class DressCalcTests
    {
        static IDressCalc Calc()
        {
            var digits = new Dictionary<string, int>();
            foreach (string field in new[] { "price", "total", "discountprice", "discounttotal", "bargaintotal", "taxtotal", "tax_total", "taxprice", "convert", "discount" })
                digits[field] = 2;
            return new DressCalc(digits);
        }

        [Fact]
        public void APriceChangeRecomputesTheRowThroughDiscountAndTax()
        {
            var row = new HashObject();
            row["qty"] = 3m;
            row["price"] = 2.5m;
            row["discount"] = 80m;
            row["taxrate"] = 13m;
            Calc().PriceChange(row);
            Assert.Equal(7.5m, row.GetValue<decimal>("total"));
            Assert.Equal(2m, row.GetValue<decimal>("discountprice"));
            Assert.Equal(6m, row.GetValue<decimal>("discounttotal"));
            Assert.Equal(6m, row.GetValue<decimal>("bargaintotal"));
            Assert.Equal(0.78m, row.GetValue<decimal>("taxtotal"));
            Assert.Equal(6.78m, row.GetValue<decimal>("tax_total"));
            Assert.Equal(2.26m, row.GetValue<decimal>("taxprice"));
        }

        [Fact]
        public void HalvesRoundAwayFromZeroOnBothSides()
        {
            var row = new HashObject();
            row["qty"] = -1m;
            row["price"] = 1.005m;
            Calc().PriceChange(row);
            Assert.Equal(-1.01m, row.GetValue<decimal>("total"));
            row["qty"] = 1m;
            Calc().PriceChange(row);
            Assert.Equal(1.01m, row.GetValue<decimal>("total"));
        }

        [Fact]
        public void ATaxInclusiveTotalSplitsIntoNetAndTaxAndTheAdjustment()
        {
            var row = new HashObject();
            row["qty"] = 1m;
            row["discounttotal"] = 100m;
            row["taxrate"] = 13m;
            row["tax_total"] = 110m;
            Calc().Tax_TotalChange(row);
            Assert.Equal(97.35m, row.GetValue<decimal>("bargaintotal"));
            Assert.Equal(12.66m, row.GetValue<decimal>("taxtotal"));
            // the gap between the discount total and the net total becomes the adjustment
            Assert.Equal(2.65m, row.GetValue<decimal>("convert"));
        }

        [Fact]
        public void AQtyChangeOnALineWithAZeroUnitRateStillTotalsTheLine()
        {
            // the field names GoodsBillBase gives the two-unit columns
            DressClientSettings.DoubleUnitRateField = "unitrate";
            DressClientSettings.DoubleUnit2Field = "unit2";
            DressClientSettings.DoubleUnitQtySum2 = "qtysum2";
            DressClientSettings.DoubleUnitMark = "unitmark";
            var row = new HashObject();
            row["qty"] = 3m;
            row["price"] = 2m;
            row["unitrate"] = 0m;
            Calc().QtyChange(row);
            Assert.Equal(0m, row.GetValue<decimal>("qtysum2"));
            Assert.Equal(6m, row.GetValue<decimal>("total"));
        }
    }
}
