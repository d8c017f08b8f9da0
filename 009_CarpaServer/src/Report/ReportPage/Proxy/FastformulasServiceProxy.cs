using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's Fastformulas page.
    /// </summary>
    public class FastformulasServiceProxy : PageServiceProxy
    {
        public FastformulasServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FastformulasService.ajax")
        {
        }
    }
}
