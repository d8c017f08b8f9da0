using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessDraftReport page.
    /// </summary>
    public class BusinessDraftReportServiceProxy : PageServiceProxy
    {
        public BusinessDraftReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BusinessDraftReportService.ajax")
        {
        }
    }
}
