using Carpa.Collections;
using Xunit;

namespace Tests.ClientFramework.Common
{
    public class HashObjectCopyToTests
    {
        [Fact]
        public void CopyingWithoutOverwriteKeepsTheTargetsValuesAndAddsTheRest()
        {
            IHashObject pageParams = new HashObject("ktypeid", "00001", "qty", 1m);
            IHashObject row = new HashObject("qty", 3m);

            pageParams.CopyTo(row, false);
            Assert.Equal(3m, row["qty"]);
            Assert.Equal("00001", row["ktypeid"]);

            pageParams.CopyTo(row, true);
            Assert.Equal(1m, row["qty"]);
        }
    }
}
