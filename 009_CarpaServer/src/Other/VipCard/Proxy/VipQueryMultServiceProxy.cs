using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryMult page.
    /// </summary>
    public class VipQueryMultServiceProxy : PageServiceProxy
    {
        public VipQueryMultServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryMultService.ajax")
        {
        }
    }
}
