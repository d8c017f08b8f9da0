/*
 * Binds a PageServiceProxy to the FactStockAuditInputService address and defines no calls of its
 * own.
 */
namespace CarpaServer.Stock.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class FactStockAuditInputServiceProxy : PageServiceProxy {
		public FactStockAuditInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStockAuditInputService.ajax") {
		}
	}
}
