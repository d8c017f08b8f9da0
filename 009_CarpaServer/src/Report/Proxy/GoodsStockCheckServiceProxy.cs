using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsStockCheck page.
    /// </summary>
    public class GoodsStockCheckServiceProxy : PageServiceProxy
    {
        public GoodsStockCheckServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsStockCheckService.ajax")
        {
        }
    }
}
