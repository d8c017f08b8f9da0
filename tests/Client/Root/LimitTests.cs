using System;
using Carpa.Collections;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The operator's rights the client caches under "limit" (App registers Limit for it): code =&gt; granted.
    /// </summary>
    public class LimitTests
    {
        static void Grant(params OperatorLimit[] limits)
        {
            var data = new HashObject();
            foreach (var limit in limits)
                data[((int)limit).ToString()] = true;
            new Limit().SetData(data);
        }

        [Fact]
        public void CachedRightsGrantTheirChecksAndNoOthers()
        {
            Grant(OperatorLimit.LIMIT_SALE_DEL, OperatorLimit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE);
            Assert.True(Limit.LIMIT_SALE_DEL);
            Assert.True(Limit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE);
            Assert.False(Limit.LIMIT_ALLOT_DEL);
            // a new cache replaces the rights of the old one
            Grant(OperatorLimit.LIMIT_ALLOT_DEL);
            Assert.False(Limit.LIMIT_SALE_DEL);
            Assert.True(Limit.LIMIT_ALLOT_DEL);
        }

        [Fact]
        public void CacheRefusesAValueThatIsNoHashObject()
        {
            Assert.Throws<Exception>(() => new Limit().SetData("11"));
        }
    }
}
