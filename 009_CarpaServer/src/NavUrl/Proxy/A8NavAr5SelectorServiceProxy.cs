/*
 * Binds the base proxy to the NavUrl A8NavAr5SelectorService path and adds no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NavUrl.Proxy {
	[IgnoreServiceProxy]
	public class A8NavAr5SelectorServiceProxy : PageServiceProxy {
		public A8NavAr5SelectorServiceProxy() : base("CarpaServer/CarpaServer.NavUrl.A8NavAr5SelectorService.ajax") { }
	}
}
