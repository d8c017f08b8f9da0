/*
 * Binds a page service proxy to the VipCzDetailService path and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy {
	public class VipCzDetailServiceProxy : PageServiceProxy {

		public VipCzDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipCzDetailService.ajax") { }
	}
}
