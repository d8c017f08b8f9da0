using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardPayManger page.
    /// </summary>
    public class VipCardPayMangerServiceProxy : PageServiceProxy
    {
        public VipCardPayMangerServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardPayMangerService.ajax")
        {
        }
    }
}
