using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's TGetListStyleFrm page.
    /// </summary>
    public class TGetListStyleFrmServiceProxy : PageServiceProxy
    {
        public TGetListStyleFrmServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.TGetListStyleFrmService.ajax")
        {
        }
    }
}
