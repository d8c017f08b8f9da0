/*
 * Declares a method-free proxy bound only to the AllotQueryDetailDateRangeService.ajax address.
 */
using Carpa.Net;




namespace CarpaServer.Stock.Proxy {
	public class AllotQueryDetailDateRangeServiceProxy : PageServiceProxy {

		public AllotQueryDetailDateRangeServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotQueryDetailDateRangeService.ajax") {
		}
	}
}
