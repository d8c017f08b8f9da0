/*
 * A BillIndexDayReportCxService proxy that only passes its service path to PageServiceProxy and
 * declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class BillIndexDayReportCxServiceProxy : PageServiceProxy {
		public BillIndexDayReportCxServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillIndexDayReportCxService.ajax") { }
	}
}
