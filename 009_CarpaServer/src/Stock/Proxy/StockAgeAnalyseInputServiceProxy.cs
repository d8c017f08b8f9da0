/*
 * Client proxy with no calls of its own, bound to the StockAgeAnalyseInputService ajax path.
 */
namespace CarpaServer.Stock.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class StockAgeAnalyseInputServiceProxy : PageServiceProxy
    {

        public StockAgeAnalyseInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAgeAnalyseInputService.ajax")
        {
        }
    }
}
