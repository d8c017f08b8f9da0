using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPrePriceManagement page.
    /// </summary>
    public class GoodsPrePriceManagementServiceProxy : PageServiceProxy
    {
        public GoodsPrePriceManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsPrePriceManagementService.ajax")
        {
        }
    }
}
