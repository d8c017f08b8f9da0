using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsWarnQueryUnit page.
    /// </summary>
    public class GoodsWarnQueryUnitServiceProxy : PageServiceProxy
    {
        public GoodsWarnQueryUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsWarnQueryUnitService.ajax")
        {
        }
    }
}
