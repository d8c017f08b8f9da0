/*
 * Proxy bound to the SetReferencePlanCommissionInputService endpoint, adding no calls beyond those
 * its base class provides.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.AdvancedCommission.Proxy {
	public class SetReferencePlanCommissionInputServiceProxy : PageServiceProxy {
		public SetReferencePlanCommissionInputServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.SetReferencePlanCommissionInputService.ajax") { }
	}
}
