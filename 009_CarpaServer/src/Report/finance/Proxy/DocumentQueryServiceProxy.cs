using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentQuery page.
    /// </summary>
    public class DocumentQueryServiceProxy : PageServiceProxy
    {
        public DocumentQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentQueryService.ajax")
        {
        }
    }
}
