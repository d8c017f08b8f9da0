/*
 * Proxy bound to the IncExpListBaseShowDetailsInputService endpoint, declaring no calls beyond
 * those of its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class IncExpListBaseShowDetailsInputServiceProxy : PageServiceProxy {
		public IncExpListBaseShowDetailsInputServiceProxy() : base("CarpaServer/CarpaServer.Account.IncExpListBaseShowDetailsInputService.ajax") { }
	}
}
