using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's CopyOrder page.
    /// </summary>
    public class CopyOrderServiceProxy : PageServiceProxy
    {
        public CopyOrderServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.CopyOrderService.ajax")
        {
        }
    }
}
