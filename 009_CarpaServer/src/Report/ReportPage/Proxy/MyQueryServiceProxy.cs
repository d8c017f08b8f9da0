using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's MyQuery page.
    /// </summary>
    public class MyQueryServiceProxy : PageServiceProxy
    {
        public MyQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.MyQueryService.ajax")
        {
        }
    }
}
