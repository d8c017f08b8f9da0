/*
 * Binds a PageServiceProxy to the EmployeeWldzCxDetailService ajax endpoint and declares no calls
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class EmployeeWldzCxDetailServiceProxy : PageServiceProxy {
		public EmployeeWldzCxDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeWldzCxDetailService.ajax") { }
	}
}
