using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's SetWarnlimit page.
    /// </summary>
    public class SetWarnlimitServiceProxy : PageServiceProxy
    {
        public SetWarnlimitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.SetWarnlimitService.ajax")
        {
        }
    }
}
