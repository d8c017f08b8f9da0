/*
 * A proxy without methods that only fixes its service path in the constructor.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	
	public class AllotDistQueryListServiceProxy : Carpa.Net.PageServiceProxy {
		
		public AllotDistQueryListServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.AllotDistQueryListService.ajax") {
		}
	}
}
