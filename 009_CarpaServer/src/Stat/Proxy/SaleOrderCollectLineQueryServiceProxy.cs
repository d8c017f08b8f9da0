/*
 * Binds a PageServiceProxy to the sale order collect line query service address and defines no
 * calls.
 */
namespace CarpaServer.Stat.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class SaleOrderCollectLineQueryServiceProxy : PageServiceProxy {
		public SaleOrderCollectLineQueryServiceProxy() : base("CarpaServer/CarpaServer.Stat.SaleOrderCollectLineQueryService.ajax") {
		}
	}
}
