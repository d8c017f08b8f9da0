using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentCheck page.
    /// </summary>
    public class DocumentCheckServiceProxy : PageServiceProxy
    {
        public DocumentCheckServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentCheckService.ajax")
        {
        }
    }
}
