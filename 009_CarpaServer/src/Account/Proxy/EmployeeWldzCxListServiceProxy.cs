/*
 * Binds a PageServiceProxy to the EmployeeWldzCxListService ajax endpoint and declares no calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class EmployeeWldzCxListServiceProxy : PageServiceProxy {
		public EmployeeWldzCxListServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeWldzCxListService.ajax") { }
	}
}
