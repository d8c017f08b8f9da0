/*
 * Only binds PageServiceProxy to the CarpaServer.Account.EmployeeWldzCxDetailService.ajax address
 * and declares no remote methods.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class EmployeeWldzCxDetailServiceProxy : PageServiceProxy {
        public EmployeeWldzCxDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Account.EmployeeWldzCxDetailService.ajax") {
        }
    }
}
