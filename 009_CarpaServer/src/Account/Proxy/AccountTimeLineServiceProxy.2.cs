/*
 * Binds a PageServiceProxy to the AccountTimeLineService ajax endpoint and declares no calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class AccountTimeLineServiceProxy : PageServiceProxy {
		public AccountTimeLineServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTimeLineService.ajax") { }
	}
}
