/*
 * A J_SaleReportBaseService proxy that only supplies its service path to PageServiceProxy and
 * declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy {
	public class J_SaleReportBaseServiceProxy : PageServiceProxy {
		public J_SaleReportBaseServiceProxy() : base("CarpaServer/CarpaServer.Sale.J_SaleReportBaseService.ajax") { }
	}
}
