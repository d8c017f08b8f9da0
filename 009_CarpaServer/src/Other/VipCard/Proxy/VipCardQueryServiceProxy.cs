using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardQuery page.
    /// </summary>
    public class VipCardQueryServiceProxy : PageServiceProxy
    {
        public VipCardQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardQueryService.ajax")
        {
        }
    }
}
