/*
 * A client proxy that binds PageServiceProxy to the FactStocksCargoListService ajax path and adds
 * no calls of its own.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class FactStocksCargoListServiceProxy : PageServiceProxy {
		
		public FactStocksCargoListServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.FactStocksCargoListService.ajax") {
		}
	}
}
