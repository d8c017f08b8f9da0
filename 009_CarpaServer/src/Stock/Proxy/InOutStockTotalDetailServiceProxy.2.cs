/*
 * A proxy with no methods; its constructor only passes the service path to the base class.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	
	public class InOutStockTotalDetailServiceProxy : Carpa.Net.PageServiceProxy {
		
		public InOutStockTotalDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.InOutStockTotalDetailService.ajax") {
		}
	}
}
