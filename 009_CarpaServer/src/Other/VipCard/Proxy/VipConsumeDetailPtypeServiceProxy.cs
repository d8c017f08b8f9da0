using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipConsumeDetailPtype page.
    /// </summary>
    public class VipConsumeDetailPtypeServiceProxy : PageServiceProxy
    {
        public VipConsumeDetailPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipConsumeDetailPtypeService.ajax")
        {
        }
    }
}
