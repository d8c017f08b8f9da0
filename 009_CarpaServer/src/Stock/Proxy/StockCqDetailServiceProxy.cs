/*
 * Binds the base page proxy to the StockCqDetailService path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class StockCqDetailServiceProxy : PageServiceProxy
    {
        public StockCqDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockCqDetailService.ajax")
        {
        }
    }
}
