/*
 * Declares a method-free proxy whose base constructor gets the PmPriceInfoFilterPTypeService.ajax
 * address.
 */
using Carpa.Net;




namespace CarpaServer.PriceInfo.Proxy {
	public class PmPriceInfoFilterPTypeServiceProxy : PageServiceProxy {

		public PmPriceInfoFilterPTypeServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoFilterPTypeService.ajax") {
		}
	}
}
