using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipPayDetail page.
    /// </summary>
    public class VipPayDetailServiceProxy : PageServiceProxy
    {
        public VipPayDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipPayDetailService.ajax")
        {
        }
    }
}
