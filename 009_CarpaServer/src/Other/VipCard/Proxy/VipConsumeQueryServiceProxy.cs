using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipConsumeQuery page.
    /// </summary>
    public class VipConsumeQueryServiceProxy : PageServiceProxy
    {
        public VipConsumeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipConsumeQueryService.ajax")
        {
        }
    }
}
