/*
 * Proxy bound to the QP StatReportService endpoint, with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Stat.Proxy {
	public class StatReportServiceProxy : PageServiceProxy {
		public StatReportServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatReportService.ajax") { }
	}
}
