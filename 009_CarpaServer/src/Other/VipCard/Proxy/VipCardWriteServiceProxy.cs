using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardWrite page.
    /// </summary>
    public class VipCardWriteServiceProxy : PageServiceProxy
    {
        public VipCardWriteServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipCardWriteService.ajax")
        {
        }
    }
}
