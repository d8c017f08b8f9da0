/*
 * Binds a page proxy to the StockGoodsNumberinputService ajax endpoint and adds no calls of its
 * own beyond those it inherits.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class StockGoodsNumberinputServiceProxy:PageServiceProxy
    {
        public StockGoodsNumberinputServiceProxy(): base("CarpaServer/CarpaServer.Base.StockGoodsNumberinputService.ajax")
        {
                
        }
    
    }
} 
