using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsBZQQuery page.
    /// </summary>
    public class GoodsBZQQueryServiceProxy : PageServiceProxy
    {
        public GoodsBZQQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsBZQQueryService.ajax")
        {
        }
    }
}
