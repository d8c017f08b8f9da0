/*
 * Binds a PageServiceProxy to the Stock StockAgeAnalyseInputService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class StockAgeAnalyseInputServiceProxy : PageServiceProxy { 
        public StockAgeAnalyseInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAgeAnalyseInputService.ajax")
        {
        }

    }
}
