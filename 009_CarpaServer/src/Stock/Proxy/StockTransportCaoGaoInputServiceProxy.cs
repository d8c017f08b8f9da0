/*
 * Adds no methods of its own and only passes a fixed service path to PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy {

	public class StockTransportCaoGaoInputServiceProxy : Carpa.Net.PageServiceProxy {

		public StockTransportCaoGaoInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockTransportCaoGaoInputService.ajax") {}
	}
}
