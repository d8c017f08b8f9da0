using System;
using Carpa.Collections;
using CarpaClient;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The user configuration the client caches under "userconfig" (App registers UserConfig for it):
    /// configname =&gt; value, read by the same rules as the server's UserConfig.
    /// </summary>
    public class UserConfigTests
    {
        static void Cache(params object[] pairs)
        {
            var config = new HashObject();
            for (int i = 0; i < pairs.Length; i += 2)
                config[(string)pairs[i]] = pairs[i + 1];
            new UserConfig().SetData(config);
        }

        [Fact]
        public void CachedConfigurationTurnsSwitchesAndNumbersOn()
        {
            Cache("saveinput", "1", "DoubleUnit", "0", "Gridtype", "2", "VipJfChangeNumber", "12.5", "MerchantName", "shop");
            Assert.True(UserConfig.saveinput);
            Assert.False(UserConfig.DoubleUnit);
            Assert.Equal(2, UserConfig.Gridtype);
            Assert.Equal(12.5m, UserConfig.VipJfChangeNumber);
            Assert.Equal("shop", UserConfig.MerchantName);
        }

        [Fact]
        public void AMissingOrEmptySettingIsOffZeroAndEmpty()
        {
            Cache("Gridtype", null);
            Assert.False(UserConfig.mngSerial);
            Assert.Equal(0, UserConfig.Gridtype);
            Assert.Equal(0m, UserConfig.VipJfChangeNumber);
            Assert.Equal("", UserConfig.SMSSendTime);
        }

        [Fact]
        public void CacheRefusesAValueThatIsNoHashObject()
        {
            Assert.Throws<Exception>(() => new UserConfig().SetData("saveinput=1"));
        }
    }
}
