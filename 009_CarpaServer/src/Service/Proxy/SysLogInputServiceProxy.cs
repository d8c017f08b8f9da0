/*
 * Binds the SysLogInputService .ajax path to PageServiceProxy and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	public class SysLogInputServiceProxy : PageServiceProxy
	{
		public SysLogInputServiceProxy() : base( "CarpaServer/CarpaServer.Service.SysLogInputService.ajax")
        {}
	
	}
}
