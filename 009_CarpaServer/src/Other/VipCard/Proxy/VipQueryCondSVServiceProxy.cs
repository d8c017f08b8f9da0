using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryCondSV page.
    /// </summary>
    public class VipQueryCondSVServiceProxy : PageServiceProxy
    {
        public VipQueryCondSVServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryCondSVService.ajax")
        {
        }
    }
}
