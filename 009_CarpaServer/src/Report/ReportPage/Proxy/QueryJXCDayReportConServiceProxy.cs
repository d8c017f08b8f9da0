using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's QueryJXCDayReportCon page.
    /// </summary>
    public class QueryJXCDayReportConServiceProxy : PageServiceProxy
    {
        public QueryJXCDayReportConServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.QueryJXCDayReportConService.ajax")
        {
        }
    }
}
