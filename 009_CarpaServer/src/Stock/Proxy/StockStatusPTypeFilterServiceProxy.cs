/*
 * Proxy that only sets the StockStatusPTypeFilterService path in its constructor and declares no
 * methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class StockStatusPTypeFilterServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StockStatusPTypeFilterServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockStatusPTypeFilterService.ajax")
        { }
    }
}
