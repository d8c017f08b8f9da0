/*
 * A proxy with no methods; its constructor only passes the service path to the base class.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Net;
	
	public class BillIndexDayReportInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BillIndexDayReportInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.BillIndexDayReportInputService.ajax") {
		}
	}
}
