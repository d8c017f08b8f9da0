/*
 * Binds a PageServiceProxy to the BuyBackInPutService ajax endpoint and adds no calls.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy {
	public class BuyBackInPutServiceProxy : PageServiceProxy {
		public BuyBackInPutServiceProxy() : base("CarpaServer/CarpaServer.Stat.BuyBackInPutService.ajax") { }
	}
}
