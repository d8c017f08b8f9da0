using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's JMDAllAccept page.
    /// </summary>
    public class JMDAllAcceptServiceProxy : PageServiceProxy
    {
        public JMDAllAcceptServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.JMDAllAcceptService.ajax")
        {
        }
    }
}
