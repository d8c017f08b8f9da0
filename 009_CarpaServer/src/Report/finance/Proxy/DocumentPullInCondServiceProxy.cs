using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentPullInCond page.
    /// </summary>
    public class DocumentPullInCondServiceProxy : PageServiceProxy
    {
        public DocumentPullInCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentPullInCondService.ajax")
        {
        }
    }
}
