/*
 * Proxy bound to the SetCommissionRuleInputService endpoint, adding no calls beyond its base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.AdvancedCommission.Proxy {
	public class SetCommissionRuleInputServiceProxy : PageServiceProxy {
		public SetCommissionRuleInputServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.SetCommissionRuleInputService.ajax") { }
	}
}
