using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BossInfoReport page.
    /// </summary>
    public class BossInfoReportServiceProxy : PageServiceProxy
    {
        public BossInfoReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BossInfoReportService.ajax")
        {
        }
    }
}
