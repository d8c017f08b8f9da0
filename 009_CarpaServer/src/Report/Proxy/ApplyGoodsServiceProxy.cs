using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ApplyGoods page.
    /// </summary>
    public class ApplyGoodsServiceProxy : PageServiceProxy
    {
        public ApplyGoodsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ApplyGoodsService.ajax")
        {
        }
    }
}
