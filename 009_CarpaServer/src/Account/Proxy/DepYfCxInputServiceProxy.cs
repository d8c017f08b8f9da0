/*
 * Proxy bound to the DepYfCxInputService endpoint, adding no methods beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class DepYfCxInputServiceProxy : PageServiceProxy {
		public DepYfCxInputServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYfCxInputService.ajax") { }
	}
}
