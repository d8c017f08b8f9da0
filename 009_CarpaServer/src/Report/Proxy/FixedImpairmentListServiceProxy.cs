using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedImpairmentList page.
    /// </summary>
    public class FixedImpairmentListServiceProxy : PageServiceProxy
    {
        public FixedImpairmentListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedImpairmentListService.ajax")
        {
        }
    }
}
