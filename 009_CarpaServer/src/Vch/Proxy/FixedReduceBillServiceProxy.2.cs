/*
 * Binds a MoneyBillServiceProxy to the FixedReduceBillService endpoint and adds no calls.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class FixedReduceBillServiceProxy : MoneyBillServiceProxy {
		public FixedReduceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedReduceBillService.ajax") { }
	}
}
