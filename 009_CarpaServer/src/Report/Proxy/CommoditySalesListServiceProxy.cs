using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CommoditySalesList page.
    /// </summary>
    public class CommoditySalesListServiceProxy : PageServiceProxy
    {
        public CommoditySalesListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CommoditySalesListService.ajax")
        {
        }
    }
}
