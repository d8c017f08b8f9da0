using System.Linq;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.ClientFramework.Editors
{
    /// <summary>
    /// A list editor's ListItems text, as the pages write it ("0=,1=text"): each entry is
    /// value=text.
    /// </summary>
    public class ListItemsTests
    {
        [Fact]
        public void EntriesAreValueEqualsTextAndAnEmptyTextStays()
        {
            var items = ItemList.Parse("0=,1=基本单位:,2=辅助单位");

            Assert.Equal(new object[] { "0", "1", "2" }, items.Select(i => i.Value));
            Assert.Equal(new[] { "", "基本单位:", "辅助单位" }, items.Select(i => i.Text));
        }

        [Fact]
        public void AnEntryWithoutEqualsIsItsOwnValueAndNoTextGivesNoItems()
        {
            var item = Assert.Single(ItemList.Parse("全部"));
            Assert.Equal("全部", item.Value);
            Assert.Equal("全部", item.Text);
            Assert.Empty(ItemList.Parse(null));
        }
    }
}
