/*
 * Declares a method-free proxy bound to the EmployeeLiftInputService.ajax address.
 */
using Carpa.Net;




namespace CarpaServer.Stat.Proxy {
	public class EmployeeLiftInputServiceProxy : PageServiceProxy {

		public EmployeeLiftInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftInputService.ajax") {
		}
	}
}
