using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RationDetailStat page.
    /// </summary>
    public class RationDetailStatServiceProxy : PageServiceProxy
    {
        public RationDetailStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RationDetailStatService.ajax")
        {
        }
    }
}
