/*
 * A VipCzCxService proxy that declares no calls beyond passing its path to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	public class VipCzCxServiceProxy : PageServiceProxy {
		public VipCzCxServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzCxService.ajax") { }
	}
}
