using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.ClientFramework.Common
{
    public class UIUtilsTests
    {
        [Fact]
        public void CheckErrorEndsTheOperationWithItsMessageOnlyWhenTheConditionHolds()
        {
            UIUtils.CheckError(false, "no {0}", "stock");
            AbortException ex = Assert.Throws<AbortException>(() => UIUtils.CheckError(true, "no {0}", "stock"));
            Assert.Equal("no stock", ex.Message);
        }
    }
}
