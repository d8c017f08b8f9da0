using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipIntegralDetail page.
    /// </summary>
    public class VipIntegralDetailServiceProxy : PageServiceProxy
    {
        public VipIntegralDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipIntegralDetailService.ajax")
        {
        }
    }
}
