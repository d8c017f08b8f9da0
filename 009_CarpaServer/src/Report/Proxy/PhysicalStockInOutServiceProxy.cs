using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalStockInOut page.
    /// </summary>
    public class PhysicalStockInOutServiceProxy : PageServiceProxy
    {
        public PhysicalStockInOutServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalStockInOutService.ajax")
        {
        }
    }
}
