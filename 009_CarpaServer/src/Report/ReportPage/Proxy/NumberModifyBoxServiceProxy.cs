using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's NumberModifyBox page.
    /// </summary>
    public class NumberModifyBoxServiceProxy : PageServiceProxy
    {
        public NumberModifyBoxServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.NumberModifyBoxService.ajax")
        {
        }
    }
}
