/*
 * A proxy with no methods; its constructor only passes the service path to the base class.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	
	public class AllotDistQueryConfigServiceProxy : Carpa.Net.PageServiceProxy {
		
		public AllotDistQueryConfigServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.AllotDistQueryConfigService.ajax") {
		}
	}
}
