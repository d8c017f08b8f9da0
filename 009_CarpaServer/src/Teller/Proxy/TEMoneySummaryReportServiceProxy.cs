/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Teller.Proxy {

	public class TEMoneySummaryReportServiceProxy : Carpa.Net.PageServiceProxy {

		public TEMoneySummaryReportServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneySummaryReportService.ajax") {}
	}
}
