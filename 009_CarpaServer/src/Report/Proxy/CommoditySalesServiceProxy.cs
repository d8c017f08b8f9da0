using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CommoditySales page.
    /// </summary>
    public class CommoditySalesServiceProxy : PageServiceProxy
    {
        public CommoditySalesServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CommoditySalesService.ajax")
        {
        }
    }
}
