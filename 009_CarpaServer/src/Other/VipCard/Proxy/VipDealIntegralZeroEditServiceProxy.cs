using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipDealIntegralZeroEdit page.
    /// </summary>
    public class VipDealIntegralZeroEditServiceProxy : PageServiceProxy
    {
        public VipDealIntegralZeroEditServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipDealIntegralZeroEditService.ajax")
        {
        }
    }
}
