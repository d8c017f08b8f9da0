/*
 * A proxy without methods that only fixes its service path.
 */
namespace CarpaServer.Sale.Proxy {
	using Carpa.Net;
	
	public class SaleCostCxServiceProxy : Carpa.Net.PageServiceProxy {
		
		public SaleCostCxServiceProxy() : 
				base("CarpaServer/CarpaServer.Sale.SaleCostCxService.ajax") {
		}
	}
}
