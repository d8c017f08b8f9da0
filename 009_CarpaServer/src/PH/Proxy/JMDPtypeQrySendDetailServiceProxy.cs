/*
 * Binds the PH JMDPtypeQrySendDetailService .ajax path to PageServiceProxy and adds no calls of
 * its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
	public class JMDPtypeQrySendDetailServiceProxy : PageServiceProxy
	{
		public JMDPtypeQrySendDetailServiceProxy() : base( "CarpaServer/CarpaServer.PH.JMDPtypeQrySendDetailService.ajax")
        {}
	
	}
}
