/*
 * Binds the LoadInGoodsDetailService .ajax path to PageServiceProxy and adds no calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class LoadInGoodsDetailServiceProxy : PageServiceProxy
	{
		public LoadInGoodsDetailServiceProxy() : base( "CarpaServer/CarpaServer.Buy.LoadInGoodsDetailService.ajax")
        {}
	
	}
}
