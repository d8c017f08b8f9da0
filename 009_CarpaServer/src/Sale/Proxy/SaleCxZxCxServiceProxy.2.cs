/*
 * Proxy bound to the SaleCxZxCxService endpoint, with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Sale.Proxy {
	public class SaleCxZxCxServiceProxy : PageServiceProxy {
		public SaleCxZxCxServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCxZxCxService.ajax") { }
	}
}
