/*
 * An AllotQueryLineService proxy that only passes its service path to PageServiceProxy and
 * declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
	public class AllotQueryLineServiceProxy : PageServiceProxy {
		public AllotQueryLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotQueryLineService.ajax") { }
	}
}
