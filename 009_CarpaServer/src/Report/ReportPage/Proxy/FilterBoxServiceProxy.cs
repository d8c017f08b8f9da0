using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FilterBox page.
    /// </summary>
    public class FilterBoxServiceProxy : PageServiceProxy
    {
        public FilterBoxServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FilterBoxService.ajax")
        {
        }
    }
}
