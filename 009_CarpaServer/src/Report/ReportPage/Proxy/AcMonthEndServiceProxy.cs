using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's AcMonthEnd page.
    /// </summary>
    public class AcMonthEndServiceProxy : PageServiceProxy
    {
        public AcMonthEndServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.AcMonthEndService.ajax")
        {
        }
    }
}
