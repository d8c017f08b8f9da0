using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's TLimitSetUpFrm page.
    /// </summary>
    public class TLimitSetUpFrmServiceProxy : PageServiceProxy
    {
        public TLimitSetUpFrmServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.TLimitSetUpFrmService.ajax")
        {
        }
    }
}
