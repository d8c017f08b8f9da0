using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RationDetail page.
    /// </summary>
    public class RationDetailServiceProxy : PageServiceProxy
    {
        public RationDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RationDetailService.ajax")
        {
        }
    }
}
