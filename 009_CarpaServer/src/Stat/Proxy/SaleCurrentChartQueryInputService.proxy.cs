/*
 * Client proxy that only sets the PageServiceProxy address to
 * CarpaServer.Stat.SaleCurrentChartQueryInputService.ajax and declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
    public class SaleCurrentChartQueryInputServiceProxy : PageServiceProxy {
        public SaleCurrentChartQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.SaleCurrentChartQueryInputService.ajax") {
        }
    }
}
