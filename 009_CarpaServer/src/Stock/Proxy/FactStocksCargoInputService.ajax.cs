/*
 * A client proxy that binds PageServiceProxy to the FactStocksCargoInputService ajax path and adds
 * no calls of its own.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class FactStocksCargoInputServiceProxy : PageServiceProxy {
		
		public FactStocksCargoInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.FactStocksCargoInputService.ajax") {
		}
	}
}
