/*
 * Binds a PageServiceProxy to the SaleOrderCollectQueryService ajax endpoint and declares no calls
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy {
	public class SaleOrderCollectQueryServiceProxy : PageServiceProxy {
		public SaleOrderCollectQueryServiceProxy() : base("CarpaServer/CarpaServer.Stat.SaleOrderCollectQueryService.ajax") { }
	}
}
