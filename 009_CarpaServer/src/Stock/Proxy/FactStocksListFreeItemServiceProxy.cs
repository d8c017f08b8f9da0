/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Stock.Proxy {

	public class FactStocksListFreeItemServiceProxy : Carpa.Net.PageServiceProxy {

		public FactStocksListFreeItemServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksListFreeItemService.ajax") {}
	}
}
