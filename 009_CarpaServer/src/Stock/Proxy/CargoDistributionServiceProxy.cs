/*
 * Binds a PageServiceProxy to the Stock CargoDistributionService ajax endpoint and declares no own
 * calls.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy {
	public class CargoDistributionServiceProxy : PageServiceProxy {
		public CargoDistributionServiceProxy() : base("CarpaServer/CarpaServer.Stock.CargoDistributionService.ajax") { }
	}
}
