using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipDealDetail page.
    /// </summary>
    public class VipDealDetailServiceProxy : PageServiceProxy
    {
        public VipDealDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipDealDetailService.ajax")
        {
        }
    }
}
