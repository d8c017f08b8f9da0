using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryPay page.
    /// </summary>
    public class VipQueryPayServiceProxy : PageServiceProxy
    {
        public VipQueryPayServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryPayService.ajax")
        {
        }
    }
}
