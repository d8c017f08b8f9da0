using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyAndSaleOrder page.
    /// </summary>
    public class BuyAndSaleOrderServiceProxy : PageServiceProxy
    {
        public BuyAndSaleOrderServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyAndSaleOrderService.ajax")
        {
        }
    }
}
