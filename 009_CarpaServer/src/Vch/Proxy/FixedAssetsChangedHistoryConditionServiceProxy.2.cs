/*
 * Binds a PageServiceProxy to the Vch FixedAssetsChangedHistoryConditionService ajax endpoint and
 * declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class FixedAssetsChangedHistoryConditionServiceProxy : PageServiceProxy {
		public FixedAssetsChangedHistoryConditionServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAssetsChangedHistoryConditionService.ajax") { }
	}
}
