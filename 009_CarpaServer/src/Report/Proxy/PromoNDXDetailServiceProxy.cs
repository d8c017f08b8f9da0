using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PromoNDXDetail page.
    /// </summary>
    public class PromoNDXDetailServiceProxy : PageServiceProxy
    {
        public PromoNDXDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PromoNDXDetailService.ajax")
        {
        }
    }
}
