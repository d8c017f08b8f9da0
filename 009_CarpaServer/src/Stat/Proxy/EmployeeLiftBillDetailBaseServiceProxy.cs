/*
 * Proxy bound to the EmployeeLiftBillDetailBaseService endpoint, adding no calls beyond its base
 * class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy {
	public class EmployeeLiftBillDetailBaseServiceProxy : PageServiceProxy {
		public EmployeeLiftBillDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftBillDetailBaseService.ajax") { }
	}
}
