/*
 * Binds a PageServiceProxy to the QueryFactAccountStockDifferenceService address and adds no calls
 * of its own.
 */
namespace CarpaServer.Stock.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class QueryFactAccountStockDifferenceServiceProxy : PageServiceProxy {
		public QueryFactAccountStockDifferenceServiceProxy() : base("CarpaServer/CarpaServer.Stock.QueryFactAccountStockDifferenceService.ajax") {
		}
	}
}
