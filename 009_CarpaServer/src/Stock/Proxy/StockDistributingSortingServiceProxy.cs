/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Stock.Proxy {

	public class StockDistributingSortingServiceProxy : Carpa.Net.PageServiceProxy {

		public StockDistributingSortingServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockDistributingSortingService.ajax") {}
	}
}
