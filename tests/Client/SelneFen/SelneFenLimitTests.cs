using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Xunit;

namespace Tests.Client.SelneFen
{
    /// <summary>
    /// The rights SelneFen's pages check (SelneFen.Limit) are the operator's rights of the client's
    /// "limit" cache, which App hands to CarpaClient.Limit.
    /// </summary>
    public class SelneFenLimitTests
    {
        [Fact]
        public void PagesOfSelneFenSeeTheRightsOfTheLimitCache()
        {
            var data = new HashObject();
            data[((int)OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT).ToString()] = true;
            new CarpaClient.Limit().SetData(data);

            Assert.True(global::SelneFen.Limit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT);
            Assert.False(global::SelneFen.Limit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT);

            // a new cache handed to SelneFen's holder replaces the rights for both
            new global::SelneFen.Limit().SetData(new HashObject());
            Assert.False(global::SelneFen.Limit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT);
            Assert.False(CarpaClient.Limit.GetValue(OperatorLimit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT));
        }
    }
}
