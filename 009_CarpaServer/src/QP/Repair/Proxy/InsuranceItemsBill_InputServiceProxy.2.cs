/*
 * Binds a page service proxy to the InsuranceItemsBill_InputService path and adds nothing else.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
	public class InsuranceItemsBill_InputServiceProxy : PageServiceProxy {
		public InsuranceItemsBill_InputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsuranceItemsBill_InputService.ajax") { }
	}
}
