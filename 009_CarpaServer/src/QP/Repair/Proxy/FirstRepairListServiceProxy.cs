/*
 * Proxy bound to the QP FirstRepairListService endpoint, adding no calls beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy {
	public class FirstRepairListServiceProxy : PageServiceProxy {
		public FirstRepairListServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.FirstRepairListService.ajax") { }
	}
}
