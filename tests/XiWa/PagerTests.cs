using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.XiWa
{
    /// <summary>
    /// A XiWa grid's data source: the page's query, then the base info columns and the column
    /// expressions the user added through the grid (its state commands).
    /// </summary>
    [Collection("XWSettings")]
    public class PagerTests : IDisposable
    {
        private readonly bool useXiWa3 = XWSettings.UseXiWa3;

        public PagerTests()
        {
            SalesData.Register();
            HttpContext.Current = new FakeRequest("/Sales.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { SalesData.ProfileKey, "book1" } });
        }

        public void Dispose()
        {
            HttpContext.Current = null;
            XWSettings.UseXiWa3 = useXiWa3;
        }

        private static HashObject State(string command, HashObject data)
        {
            return new HashObject(new[] { "Command", "Data", "DefaultXWGirdState" }, command, data, GroupingState.Expand);
        }

        private static HashObject Expression(string text, bool displayEmptyForZero)
        {
            HashObject info = new HashObject(new[] { "TypeName", "Expression", "AllowSummary", "DisplayEmptyForZero" }, "xwtestprice", text, true, displayEmptyForZero);
            HashObject data = new HashObject(new[] { "expressionInfo", "summaryFields" }, new HashObject { { "price", info } }, new List<object> { "qty" });
            return State("UpdateExpressions", data);
        }

        [Fact]
        public void AnExpressionColumnIsComputedForEveryRowOfTheQueryAndRoundedToItsNumberType()
        {
            XWSettings.UseXiWa3 = true;
            SalesListSource source = new SalesListSource();
            ((IPagerDataState)source).SetState(Expression("amount / qty / 3", true));

            DataTable table = source.QueryData;

            Assert.Equal(typeof(decimal), table.Columns["price"].DataType);
            Assert.Equal(1.67m, table.Rows[0]["price"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["price"]);
        }

        [Fact]
        public void BusinessFunctionsOfAnExpressionAggregateTheWholeQuery()
        {
            XWSettings.UseXiWa3 = true;
            SalesListSource source = new SalesListSource();
            ((IPagerDataState)source).SetState(Expression("amount * 23 / Sum(amount) + Max(qty) - Count(qty)", false));

            DataTable table = source.QueryData;

            Assert.Equal(8m, table.Rows[0]["price"]);
            Assert.Equal(-1m, table.Rows[3]["price"]);
        }

        [Fact]
        public void ABaseInfoJoinAddsTheNamesFromTheBaseInfoCache()
        {
            SalesListSource source = new SalesListSource();
            HashObject join = new HashObject(new[] { "TypeName", "KeyField", "DisplayField", "FieldType" }, "xwtestgoods", "ptypeid", "pfullname", XWFieldType.Text);
            ((IPagerDataState)source).SetState(State("UpdateJoins", join));

            DataTable table = source.QueryData;

            Assert.Equal("钢笔", table.Rows[0]["ptypeid_pfullname"]);
            Assert.Equal("墨水", table.Rows[2]["ptypeid_pfullname"]);
            Assert.Equal(DBNull.Value, table.Rows[3]["ptypeid_pfullname"]);
        }
    }
}
