/*
 * Binds a PageServiceProxy to the IncExpLineBaseService ajax endpoint and declares no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class IncExpLineBaseServiceProxy : PageServiceProxy {
		public IncExpLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.IncExpLineBaseService.ajax") { }
	}
}
