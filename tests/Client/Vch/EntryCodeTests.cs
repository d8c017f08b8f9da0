using CarpaClient;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The goods bills read an entry code typed with full-width characters as the plain code, and
    /// test a bill type against comma lists of bill type ids ("57,9").
    /// </summary>
    public class EntryCodeTests
    {
        [Fact]
        public void AFullWidthEntryCodeIsReadAsThePlainCode()
        {
            Assert.Equal("AB-123 x", AppUtils.ConvertToDBCCase("ＡＢ－１２３\u3000ｘ"));
            Assert.Equal("条码69", AppUtils.ConvertToDBCCase("条码６９"));
        }

        [Fact]
        public void ABillTypeMatchesOnlyWholeItemsOfTheList()
        {
            Assert.True("57".CheckExists("57,9"));
            Assert.True("9".CheckExists("57,9"));
            Assert.False("5".CheckExists("57,9"));
        }
    }
}
