/*
 * Proxy bound to the ProduceModelSelectorService endpoint, adding no calls beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class ProduceModelSelectorServiceProxy : PageServiceProxy {
		public ProduceModelSelectorServiceProxy() : base("CarpaServer/CarpaServer.Vch.ProduceModelSelectorService.ajax") { }
	}
}
