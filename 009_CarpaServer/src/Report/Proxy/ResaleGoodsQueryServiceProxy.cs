using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ResaleGoodsQuery page.
    /// </summary>
    public class ResaleGoodsQueryServiceProxy : PageServiceProxy
    {
        public ResaleGoodsQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ResaleGoodsQueryService.ajax")
        {
        }
    }
}
