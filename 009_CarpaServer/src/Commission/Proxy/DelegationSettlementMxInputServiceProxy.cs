/*
 * Binds PageServiceProxy to the DelegationSettlementMxInputService endpoint path and declares no
 * service calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Commission;

namespace CarpaServer.Commission.Proxy
{
	public class DelegationSettlementMxInputServiceProxy : PageServiceProxy
	{
		public DelegationSettlementMxInputServiceProxy()
			: base("CarpaServer/CarpaServer.Commission.DelegationSettlementMxInputService.ajax")
		{
		}

	}
}
