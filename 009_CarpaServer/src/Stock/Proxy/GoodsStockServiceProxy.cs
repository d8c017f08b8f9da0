/*
 * Binds the inherited PageServiceProxy to the Stock GoodsStockService address string and adds no
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class GoodsStockServiceProxy : PageServiceProxy
    {
        public GoodsStockServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.GoodsStockService.ajax")
        {
        }
    }
}
