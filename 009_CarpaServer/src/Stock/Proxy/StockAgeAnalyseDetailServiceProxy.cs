/*
 * Binds PageServiceProxy to one service path and declares no remote methods, so only inherited
 * members exist.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class StockAgeAnalyseDetailServiceProxy : PageServiceProxy
    {
        public StockAgeAnalyseDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAgeAnalyseDetailService.ajax")
        {
        }

    }
}
