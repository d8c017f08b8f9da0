/*
 * Binds the base page service class to the A8NavSaleTop5Selector service path and adds no calls of
 * its own.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NavUrl.Proxy {
	public class A8NavSaleTop5SelectorServiceProxy : PageServiceProxy {

		public A8NavSaleTop5SelectorServiceProxy() : base("CarpaServer/CarpaServer.NavUrl.A8NavSaleTop5SelectorService.ajax") {
		}

	}

}
