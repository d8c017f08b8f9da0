/*
 * Binds a page service proxy to the FirstRepairLineService path and adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
	/// <summary>
	/// 首次维修明细
	/// </summary>
	public class FirstRepairLineServiceProxy : PageServiceProxy {

		public FirstRepairLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.FirstRepairLineService.ajax") { }
	}
}
