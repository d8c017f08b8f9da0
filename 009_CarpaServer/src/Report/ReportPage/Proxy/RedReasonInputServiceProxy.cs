using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's RedReasonInput page.
    /// </summary>
    public class RedReasonInputServiceProxy : PageServiceProxy
    {
        public RedReasonInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.RedReasonInputService.ajax")
        {
        }
    }
}
