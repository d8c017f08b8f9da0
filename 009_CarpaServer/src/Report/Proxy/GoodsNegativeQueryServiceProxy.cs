using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsNegativeQuery page.
    /// </summary>
    public class GoodsNegativeQueryServiceProxy : PageServiceProxy
    {
        public GoodsNegativeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsNegativeQueryService.ajax")
        {
        }
    }
}
