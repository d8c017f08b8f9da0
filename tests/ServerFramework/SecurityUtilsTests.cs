using Galbenia.Web.Safe;
using Xunit;

namespace Tests.ServerFramework
{
    public class SecurityUtilsTests
    {
        [Fact]
        public void EqualTextsEncryptApartAndDecryptBack()
        {
            string first = SecurityUtils.Encrypt("库存报表");
            string second = SecurityUtils.Encrypt("库存报表");

            Assert.NotEqual(first, second);
            Assert.Equal("库存报表", SecurityUtils.Decrypt(first));
            Assert.Equal("库存报表", SecurityUtils.Decrypt(second));
        }
    }
}
