using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PromoNDXPtype page.
    /// </summary>
    public class PromoNDXPtypeServiceProxy : PageServiceProxy
    {
        public PromoNDXPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PromoNDXPtypeService.ajax")
        {
        }
    }
}
