/*
 * Binds the GoodsStockDetailService .ajax path to PageServiceProxy and adds no calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class GoodsStockDetailServiceProxy : PageServiceProxy
	{
		public GoodsStockDetailServiceProxy() : base( "CarpaServer/CarpaServer.Stock.GoodsStockDetailService.ajax")
        {}
	
	}
}
