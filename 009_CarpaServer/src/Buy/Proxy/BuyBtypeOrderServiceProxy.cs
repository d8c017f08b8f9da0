/*
 * Binds the BuyBtypeOrderService .ajax path to PageServiceProxy and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuyBtypeOrderServiceProxy : PageServiceProxy
	{
		public BuyBtypeOrderServiceProxy() : base( "CarpaServer/CarpaServer.Buy.BuyBtypeOrderService.ajax")
        {}
	
	}
}
