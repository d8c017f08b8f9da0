using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FixedWorkLoadQry page.
    /// </summary>
    public class FixedWorkLoadQryServiceProxy : PageServiceProxy
    {
        public FixedWorkLoadQryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FixedWorkLoadQryService.ajax")
        {
        }
    }
}
