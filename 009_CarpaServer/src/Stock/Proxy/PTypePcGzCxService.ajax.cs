/*
 * Declares a method-free proxy bound to the PTypePcGzCxService.ajax address.
 */
using Carpa.Net;




namespace CarpaServer.Stock.Proxy {
	public class PTypePcGzCxServiceProxy : PageServiceProxy {

		public PTypePcGzCxServiceProxy() : base("CarpaServer/CarpaServer.Stock.PTypePcGzCxService.ajax") {
		}
	}
}
