/*
 * Binds the BuySuggestOrderSetService .ajax path to PageServiceProxy and adds no calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuySuggestOrderSetServiceProxy : PageServiceProxy
	{
		public BuySuggestOrderSetServiceProxy() : base( "CarpaServer/CarpaServer.Buy.BuySuggestOrderSetService.ajax")
        {}
	
	}
}
