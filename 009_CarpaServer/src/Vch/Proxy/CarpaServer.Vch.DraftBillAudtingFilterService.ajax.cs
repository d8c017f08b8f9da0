/*
 * A DraftBillAudtingFilterService proxy that only passes its service path to PageServiceProxy and
 * declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class DraftBillAudtingFilterServiceProxy : PageServiceProxy {
		public DraftBillAudtingFilterServiceProxy() : base("CarpaServer/CarpaServer.Vch.DraftBillAudtingFilterService.ajax") { }
	}
}
