/*
 * Declares no calls; the constructor passes the service path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	public class ThreePacketsMxQueryLineServiceProxy : PageServiceProxy
	{
		public ThreePacketsMxQueryLineServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsMxQueryLineService.ajax")
		{
		}
	}
}
