/*
 * Proxy bound to the PTypeBzqInputService endpoint, with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy {
	public class PTypeBzqInputServiceProxy : PageServiceProxy {
		public PTypeBzqInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.PTypeBzqInputService.ajax") { }
	}
}
