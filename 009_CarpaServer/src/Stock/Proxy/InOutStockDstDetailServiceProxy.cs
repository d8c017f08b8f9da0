/*
 * Binds the InOutStockDstDetailService .ajax path to PageServiceProxy and adds no calls of its
 * own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class InOutStockDstDetailServiceProxy : PageServiceProxy
	{
		public InOutStockDstDetailServiceProxy() : base( "CarpaServer/CarpaServer.Stock.InOutStockDstDetailService.ajax")
        {}
	
	}
}
