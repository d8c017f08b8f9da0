/*
 * Proxy for the StockTreeSingleAllService ajax address, adding no calls beyond those of
 * PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    
    public class StockTreeSingleAllServiceProxy: PageServiceProxy
    {
        public StockTreeSingleAllServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.StockTreeSingleAllService.ajax")
        {
        }
    }
}
