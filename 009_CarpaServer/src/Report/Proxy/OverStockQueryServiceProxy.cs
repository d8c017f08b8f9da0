using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OverStockQuery page.
    /// </summary>
    public class OverStockQueryServiceProxy : PageServiceProxy
    {
        public OverStockQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OverStockQueryService.ajax")
        {
        }
    }
}
