using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipConsumeAnalyse page.
    /// </summary>
    public class VipConsumeAnalyseServiceProxy : PageServiceProxy
    {
        public VipConsumeAnalyseServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipConsumeAnalyseService.ajax")
        {
        }
    }
}
