using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's ZLfenzCon page.
    /// </summary>
    public class ZLfenzConServiceProxy : PageServiceProxy
    {
        public ZLfenzConServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.ZLfenzConService.ajax")
        {
        }
    }
}
