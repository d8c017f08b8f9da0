using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's StringInputBox page.
    /// </summary>
    public class StringInputBoxServiceProxy : PageServiceProxy
    {
        public StringInputBoxServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.StringInputBoxService.ajax")
        {
        }
    }
}
