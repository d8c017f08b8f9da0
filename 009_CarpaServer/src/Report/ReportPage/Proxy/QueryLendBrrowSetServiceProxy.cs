using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's QueryLendBrrowSet page.
    /// </summary>
    public class QueryLendBrrowSetServiceProxy : PageServiceProxy
    {
        public QueryLendBrrowSetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.QueryLendBrrowSetService.ajax")
        {
        }
    }
}
