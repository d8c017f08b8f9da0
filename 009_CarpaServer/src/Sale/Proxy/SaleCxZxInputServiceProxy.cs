/*
 * Binds a page service proxy to the SaleCxZxInputService path and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
	public class SaleCxZxInputServiceProxy : PageServiceProxy {

		public SaleCxZxInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCxZxInputService.ajax") { }
	}
}
