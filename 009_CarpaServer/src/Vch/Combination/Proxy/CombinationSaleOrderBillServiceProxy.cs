/*
 * Binds a PageServiceProxy to the combination sale order bill service address and defines no
 * calls.
 */
namespace CarpaServer.Vch.Combination.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class CombinationSaleOrderBillServiceProxy : PageServiceProxy {
		public CombinationSaleOrderBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderBillService.ajax") {
		}
	}
}
