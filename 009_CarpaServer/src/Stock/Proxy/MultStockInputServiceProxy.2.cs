/*
 * Binds a PageServiceProxy to the MultStockInputService ajax endpoint and adds no calls.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy {
	public class MultStockInputServiceProxy : PageServiceProxy {
		public MultStockInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.MultStockInputService.ajax") { }
	}
}
