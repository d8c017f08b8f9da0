/*
 * Declares a proxy with no methods; its constructor only fixes the service path.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	
	public class StockAlermConditionInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public StockAlermConditionInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.StockAlermConditionInputService.ajax") {
		}
	}
}
