/*
 * Binds a PageServiceProxy to the Ac_BalanceService ajax path, adding no methods.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class Ac_BalanceServiceProxy : PageServiceProxy
	{
		public Ac_BalanceServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_BalanceService.ajax")
		{}
	}
}
