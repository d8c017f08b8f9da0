using System;
using Galbenia.Web.Handlers;
using Xunit;

namespace Tests.ServerFramework
{
    public class GuarderTests
    {
        [Fact]
        public void ABlacklistedAddressIsRefusedAndItsEntryExpires()
        {
            BlackCacheManager.Add(new GuarderItem { IPAddress = "127.0.0.9", DateTime = DateTime.Now.AddDays(-30) });
            GuarderItem listed = new GuarderItem();
            GuarderItem other = new GuarderItem();

            Assert.False(GuarderManager.CheckIP("127.0.0.9", listed));
            Assert.True(listed.Expired);
            Assert.True(GuarderManager.CheckIP("127.0.0.8", other));
            Assert.False(other.Expired);
            Assert.True(BlackCacheManager.Remove("127.0.0.9"));
            Assert.True(GuarderManager.CheckIP("127.0.0.9", new GuarderItem()));
        }
    }
}
