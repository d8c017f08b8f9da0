using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;
using Xunit;

namespace Tests.ServerFramework
{
    /// <summary>
    /// A pager whose summary rows come from a table in memory.
    /// </summary>
    public class QtyPager : DbPagerDataSource
    {
        public QtyPager() : base("Data Source=none") { }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table = new DataTable();
            table.Columns.Add("sfullname", typeof(string));
            table.Columns.Add("qty", typeof(decimal));
            table.Rows.Add("a", 2m);
            table.Rows.Add("b", 3m);
            return table;
        }

        protected internal override DataTable GetQueryDataForSummary()
        {
            return DoQuery(null);
        }
    }

    public class ScriptValueTests
    {
        [Fact]
        public void CheckSetValueSetsOnlyAMissingKeyAndSaysSo()
        {
            HashObject obj = new HashObject();
            obj["producedate"] = "2026-01-02";

            Assert.True(obj.CheckSetValue("validdate", ""));
            Assert.False(obj.CheckSetValue("producedate", ""));
            Assert.Equal("", obj["validdate"]);
            Assert.Equal("2026-01-02", obj["producedate"]);
        }

        [Fact]
        public void PinyinCodeTakesTheInitialOfEachChineseCharacter()
        {
            Assert.Equal("ZG", StringUtils.GetPinyinCode("中国"));
            Assert.Equal("AB1HJZ", StringUtils.GetPinyinCode("ab1-合计 座"));
            // The first and last level-1 characters; "吖" is a level-2 character and is left out.
            Assert.Equal("AZ", StringUtils.GetPinyinCode("啊吖座"));
            Assert.Equal("", StringUtils.GetPinyinCode(null));
        }

        [Fact]
        public void SummaryLabelsKeepTheirValueWhileSumsAndEndRowsAreComputed()
        {
            SummaryItemCollection items = new SummaryItemCollection();
            items.Add("合计", SummaryKind.Group);
            items.Add("sfullname", "合计", SummaryKind.Constant);
            items.Add("qty");
            items.Add("qty", SummaryKind.First);
            items.Add("qty", SummaryKind.Last);

            ((IPagerDataCalcSummary)new QtyPager()).CalcSummaryItems(items);

            Assert.Null(items[0].Value);
            Assert.Equal("合计", items[1].Value);
            Assert.Equal(5m, items[2].Value);
            Assert.Equal(2m, items[3].Value);
            Assert.Equal(3m, items[4].Value);
        }
    }
}
