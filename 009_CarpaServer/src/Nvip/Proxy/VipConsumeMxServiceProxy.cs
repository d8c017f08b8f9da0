/*
 * Proxy bound to the VipConsumeMxService endpoint, with no calls beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy {
	public class VipConsumeMxServiceProxy : PageServiceProxy {
		public VipConsumeMxServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumeMxService.ajax") { }
	}
}
