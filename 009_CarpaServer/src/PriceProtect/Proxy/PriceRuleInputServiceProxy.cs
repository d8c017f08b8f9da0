/*
 * Binds a proxy to the PriceRuleInputService endpoint, with no methods besides its constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.PriceProtect.Proxy {
	public class PriceRuleInputServiceProxy : Carpa.Net.PageServiceProxy {
		public PriceRuleInputServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceRuleInputService.ajax") {
		}
	}
}
