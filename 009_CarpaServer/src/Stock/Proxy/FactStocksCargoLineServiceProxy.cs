/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Stock.Proxy {

	public class FactStocksCargoLineServiceProxy : Carpa.Net.PageServiceProxy {

		public FactStocksCargoLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksCargoLineService.ajax") {}
	}
}
