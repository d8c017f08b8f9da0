using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.ClientFramework.Grid
{
    /// <summary>
    /// The grid's rules that run without a view: footer summaries, the in-memory sort, a number
    /// cell's rounding and a column's ReplaceText.
    /// </summary>
    public class GridRowsTests
    {
        static IHashObject Row(object qty, object price)
        {
            return new HashObject(new[] { "qty", "price" }, qty, price);
        }

        [Fact]
        public void SummarySumsAndAveragesTheNumbersOfTheRowsLetIn()
        {
            List<IHashObject> rows = new List<IHashObject> { Row(2, "1.5"), Row("x", 3m), Row(4.5, null), Row(1, 7) };
            var fields = new List<KeyValuePair<string, ColumnSummaryKind>>
            {
                new KeyValuePair<string, ColumnSummaryKind>("qty", ColumnSummaryKind.Sum),
                new KeyValuePair<string, ColumnSummaryKind>("price", ColumnSummaryKind.Avg),
            };

            Dictionary<string, object> values = GridRows.Summarize(rows, fields, (index, row, field) => index != 3);

            Assert.Equal(6.5m, values["qty"]);
            Assert.Equal(2.25m, values["price"]);
        }

        [Fact]
        public void AverageOfNoNumbersIsZero()
        {
            var fields = new List<KeyValuePair<string, ColumnSummaryKind>> { new KeyValuePair<string, ColumnSummaryKind>("qty", ColumnSummaryKind.Avg) };

            Assert.Equal(0m, GridRows.Summarize(new List<IHashObject> { Row(null, 1) }, fields, null)["qty"]);
        }

        [Fact]
        public void SortOrdersNumbersByValueTextByTextEmptyFirstAndKeepsEqualRowsInOrder()
        {
            IHashObject a = Row(10, "a"), b = Row(9, "b"), c = Row(null, "c"), d = Row(10, "d");
            List<IHashObject> rows = new List<IHashObject> { a, b, c, d };

            GridRows.Sort(rows, "qty", true);
            Assert.Equal(new[] { c, b, a, d }, rows);

            GridRows.Sort(rows, "price", false);
            Assert.Equal(new[] { "d", "c", "b", "a" }, rows.Select(r => r["price"]));
        }

        [Theory]
        [InlineData(NumberRoundMode.Round, "1.235", "1.24")]
        [InlineData(NumberRoundMode.Auto, "-1.235", "-1.24")]
        [InlineData(NumberRoundMode.Ceiling, "1.231", "1.24")]
        [InlineData(NumberRoundMode.Ceiling, "-1.231", "-1.24")]
        [InlineData(NumberRoundMode.Floor, "-1.239", "-1.23")]
        public void NumberCellRoundsToItsDigitsByItsMode(NumberRoundMode mode, string value, string expected)
        {
            Assert.Equal(decimal.Parse(expected), GridRows.Round(decimal.Parse(value), 2, mode));
        }

        [Fact]
        public void FormulaComputesFromTheRowsFieldsAndGivesNothingForADivisionByZero()
        {
            IHashObject row = Row("3", 2.5m);

            Assert.Equal(7.5m, GridRows.Evaluate("qty*[price]", row));
            Assert.Equal(2m, GridRows.Evaluate("(qty + missing) - 1", row));
            Assert.Null(GridRows.Evaluate("price/(qty-3)", row));
        }

        [Fact]
        public void ReplaceTextTakesTheRowsFieldsInBraces()
        {
            Assert.Equal("2 x 1.5 / ", GridRows.ReplaceFields("{qty} x {price} / {none}", Row(2, "1.5")));
            Assert.Equal("***", GridRows.ReplaceFields("***", Row(2, 1)));
        }
    }
}
