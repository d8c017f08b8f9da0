/*
 * A client proxy that binds PageServiceProxy to the FactStocksLineService ajax path and adds no
 * calls.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	
	
	public class FactStocksLineServiceProxy : PageServiceProxy {
		
		public FactStocksLineServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.FactStocksLineService.ajax") {
		}
	}
}
