using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ErpStockQuery page.
    /// </summary>
    public class ErpStockQueryServiceProxy : PageServiceProxy
    {
        public ErpStockQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ErpStockQueryService.ajax")
        {
        }
    }
}
