/*
 * Adds no methods of its own and only passes a fixed service path to PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy {

	public class FactStocksCargoDistributionServiceProxy : Carpa.Net.PageServiceProxy {

		public FactStocksCargoDistributionServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksCargoDistributionService.ajax") {}
	}
}
