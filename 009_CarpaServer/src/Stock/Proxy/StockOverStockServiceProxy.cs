/*
 * Binds the StockOverStockService .ajax path to PageServiceProxy and adds no calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class StockOverStockServiceProxy : PageServiceProxy
	{
		public StockOverStockServiceProxy() : base( "CarpaServer/CarpaServer.Stock.StockOverStockService.ajax")
        {}
	
	}
}
