/*
 * Proxy bound to the CommissionReportListService endpoint, declaring no calls beyond its base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.AdvancedCommission.Proxy {
	public class CommissionReportListServiceProxy : PageServiceProxy {
		public CommissionReportListServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionReportListService.ajax") { }
	}
}
