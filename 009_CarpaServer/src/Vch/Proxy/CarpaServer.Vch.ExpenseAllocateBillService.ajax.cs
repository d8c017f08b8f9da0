/*
 * An ExpenseAllocateBillService proxy built on MoneyBillServiceProxy; it only passes its service
 * path to that base.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class ExpenseAllocateBillServiceProxy : MoneyBillServiceProxy {
		public ExpenseAllocateBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExpenseAllocateBillService.ajax") { }
	}
}
