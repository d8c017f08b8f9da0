using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's DelayDate page.
    /// </summary>
    public class DelayDateServiceProxy : PageServiceProxy
    {
        public DelayDateServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.DelayDateService.ajax")
        {
        }
    }
}
