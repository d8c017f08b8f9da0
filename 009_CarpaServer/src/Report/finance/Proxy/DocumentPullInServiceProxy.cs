using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentPullIn page.
    /// </summary>
    public class DocumentPullInServiceProxy : PageServiceProxy
    {
        public DocumentPullInServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentPullInService.ajax")
        {
        }
    }
}
