/*
 * A DelayAlertSetService proxy that declares no calls beyond passing its path to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class DelayAlertSetServiceProxy : PageServiceProxy {
		public DelayAlertSetServiceProxy() : base("CarpaServer/CarpaServer.Vch.DelayAlertSetService.ajax") { }
	}
}
