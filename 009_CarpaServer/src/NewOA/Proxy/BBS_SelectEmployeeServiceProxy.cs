/*
 * Binds a page service proxy to the BBS_SelectEmployeeService path and defines no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
	public class BBS_SelectEmployeeServiceProxy : PageServiceProxy {

		public BBS_SelectEmployeeServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_SelectEmployeeService.ajax") { }
	}
}
