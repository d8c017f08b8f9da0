using System.Linq;
using Carpa.Collections;
using CarpaClient.Utils;
using Xunit;

namespace Tests.Client.Utils
{
    /// <summary>
    /// The price-tracking flags the client caches under "pricetrackconfig" (App registers
    /// PriceTrackConfig for it): the sale bills whose flag is on take the price of their last sale.
    /// </summary>
    public class PriceTrackConfigTests
    {
        [Fact]
        public void SaleBillsWithTheirFlagOnNeedPriceTracking()
        {
            var flags = new HashObject();
            flags["salebill"] = 1;
            flags["saleorderbill"] = 1;
            flags["retailbill"] = 2;
            flags["salebackbill"] = 0;
            flags["sendbill"] = 1;
            new PriceTrackConfig().SetData(flags);

            // the sale bill 11, the sale order 300, the retail bill 305, the lend-in bill 402, in the list's order
            Assert.Equal(new[] { 300, 11, 305, 402 }, PriceTrackConfig.NeedSalePriceTrackBillTypes.Select(t => (int)t).ToArray());
        }
    }
}
