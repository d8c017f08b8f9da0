using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TreeTestReport page.
    /// </summary>
    public class TreeTestReportServiceProxy : PageServiceProxy
    {
        public TreeTestReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TreeTestReportService.ajax")
        {
        }
    }
}
