/*
 * Binds a PageServiceProxy to the StartBlankService endpoint and adds no calls.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Proxy {
	public class StartBlankServiceProxy : PageServiceProxy {
		public StartBlankServiceProxy() : base("CarpaServer/CarpaServer.StartBlankService.ajax") { }
	}
}
