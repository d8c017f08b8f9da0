/*
 * Passes only its service path to PageServiceProxy; no calls are declared here.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	public class BalanceBillQueryInputServiceProxy : PageServiceProxy
	{
		public BalanceBillQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.BalanceBillQueryInputService.ajax")
		{
		}
	}
}
