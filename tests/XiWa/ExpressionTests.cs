using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.XiWa.Script.Internal.Expression;
using Xunit;

namespace Tests.XiWa
{
    /// <summary>
    /// Column expressions, as the XiWa grids compute them row by row: the XiWa 3 parser and the
    /// older operator-precedence evaluator that XWSettings.UseXiWa3 chooses between.
    /// </summary>
    [Collection("XWSettings")]
    public class ExpressionTests : IDisposable
    {
        private readonly bool useXiWa3 = XWSettings.UseXiWa3;

        public void Dispose()
        {
            XWSettings.UseXiWa3 = useXiWa3;
        }

        private static DataRow Row(object qty, object price)
        {
            DataTable table = new DataTable();
            table.Columns.Add("qty", typeof(decimal));
            table.Columns.Add("price", typeof(string));
            table.Rows.Add(qty, price);
            return table.Rows[0];
        }

        [Fact]
        public void TheXiWa3ParserEvaluatesFunctionsAndConditionsOnARow()
        {
            XWSettings.UseXiWa3 = true;
            XWColumnExpression expression = new XWColumnExpression("If(qty > 2 and not(price = 0), qty * price, 0) + Round(0.5) - Trunc(-1.7) + Frac(price)");

            Assert.Equal(3 * 2.5 + 1 + 1 + 0.5, expression.Evaluate(Row(3m, "2.5")));
            Assert.Equal(2.5, expression.Evaluate(Row(2m, "2.5")));
        }

        [Fact]
        public void BusinessFunctionsAggregateAWholeNumberColumn()
        {
            XWSettings.UseXiWa3 = true;
            DataTable table = new DataTable();
            table.Columns.Add("n", typeof(int));
            table.Rows.Add(2);
            table.Rows.Add(4);

            Assert.Equal(6 + 3 + 4.0, new XWColumnExpression("Sum(n) + Average(n) + Max(n)", new XWBusinessStatData(table)).Evaluate(table.Rows[0]));
        }

        [Fact]
        public void TheOlderEvaluatorKeepsPrecedenceAndLeftToRightOrder()
        {
            XWSettings.UseXiWa3 = false;

            Assert.Equal(3 * 2.5 - 3 - 2, new XWColumnExpression("qty*price-3-2").Evaluate(Row(3m, "2.5")));
            Assert.Equal(-2.0 * (1 + 3), new XWColumnExpression("-2*(1+qty)").Evaluate(Row(3m, "x")));
        }
    
        [Fact]
        public void MaskedValuesGiveAMaskAndImpossibleNumbersGiveZero()
        {
            XWSettings.UseXiWa3 = true;
            Assert.Equal("****", new XWColumnExpression("qty * price").Evaluate(Row(3m, "****")));
            Assert.Equal(0, new XWColumnExpression("qty / 0 + Sqrt(0 - qty)").Evaluate(Row(3m, "1")));
            Assert.Equal(0, new XWColumnExpression("qty + nosuchfield").Evaluate(Row(3m, "1")));

            XWSettings.UseXiWa3 = false;
            Assert.Equal("****", new XWColumnExpression("qty*price").Evaluate(Row(3m, "****")));
        }

        [Fact]
        public void TheXiWa3ParserRefusesBadTextWhereItStands()
        {
            XWSettings.UseXiWa3 = true;

            ExpressionParserException afterNumber = Assert.Throws<ExpressionParserException>(() => new XWColumnExpression("1 +\n 2qty"));
            Assert.Equal(2, afterNumber.Line);
            Assert.Contains("没有找到函数名为“Mean”的函数", Assert.Throws<ExpressionParserException>(() => new XWColumnExpression("Mean(qty)")).Message);
            Assert.Contains("IF函数要求的参数为3个", Assert.Throws<ExpressionParserException>(() => new XWColumnExpression("If(qty > 1, 2)")).Message);
            Assert.Throws<ExpressionParserException>(() => new XWColumnExpression("not(qty)"));
        }

        [Fact]
        public void TheOlderEvaluatorReportsUnknownFieldsAndBrokenText()
        {
            XWSettings.UseXiWa3 = false;

            Carpa.Expressions.ExpressionException unknown = Assert.Throws<Carpa.Expressions.ExpressionException>(() => new XWColumnExpression("nosuch+1").Evaluate(Row(1m, "1")));
            Assert.IsType<Galbenia.XiWa.Script.Internal.InvalidExpressionException>(unknown.InnerException);
            Assert.Throws<Carpa.Expressions.ExpressionException>(() => new XWColumnExpression("qty*-price").Evaluate(Row(1m, "1")));
            Assert.Throws<Carpa.Expressions.ExpressionException>(() => new XWColumnExpression("qty()").Evaluate(Row(1m, "1")));
        }
    }
}
