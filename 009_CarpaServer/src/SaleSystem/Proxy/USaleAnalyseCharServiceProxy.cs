/*
 * Binds the USaleAnalyseCharService .ajax path to PageServiceProxy and adds no calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class USaleAnalyseCharServiceProxy : PageServiceProxy
	{
		public USaleAnalyseCharServiceProxy() : base( "CarpaServer/CarpaServer.SaleSystem.USaleAnalyseCharService.ajax")
        {}
	
	}
}
