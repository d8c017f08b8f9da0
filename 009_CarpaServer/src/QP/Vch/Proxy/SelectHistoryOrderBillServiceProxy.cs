/*
 * A proxy with no methods; the constructor only sets its service path.
 */
namespace CarpaServer.QP.Vch.Proxy {
	using Carpa.Net;
	
	public class SelectHistoryOrderBillServiceProxy : Carpa.Net.PageServiceProxy {
		
		public SelectHistoryOrderBillServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Vch.SelectHistoryOrderBillService.ajax") {
		}
	}
}
