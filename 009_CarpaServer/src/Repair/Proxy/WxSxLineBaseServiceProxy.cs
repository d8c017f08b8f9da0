/*
 * Proxy bound to the WxSxLineBaseService endpoint, with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy {
	public class WxSxLineBaseServiceProxy : PageServiceProxy {
		public WxSxLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxSxLineBaseService.ajax") { }
	}
}
