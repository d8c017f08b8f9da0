/*
 * Binds a PageServiceProxy to the StatSellBackInputService ajax endpoint and declares no calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy {
	public class StatSellBackInputServiceProxy : PageServiceProxy {
		public StatSellBackInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatSellBackInputService.ajax") { }
	}
}
