using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryJXCDayReport page.
    /// </summary>
    public class QueryJXCDayReportServiceProxy : PageServiceProxy
    {
        public QueryJXCDayReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryJXCDayReportService.ajax")
        {
        }
    }
}
