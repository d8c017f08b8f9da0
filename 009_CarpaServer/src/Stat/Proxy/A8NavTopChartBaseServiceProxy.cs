/*
 * Binds the base page service class to the A8NavTopChartBase service path and adds no calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
	public class A8NavTopChartBaseServiceProxy : PageServiceProxy {

		public A8NavTopChartBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.A8NavTopChartBaseService.ajax") {
		}

	}

}
