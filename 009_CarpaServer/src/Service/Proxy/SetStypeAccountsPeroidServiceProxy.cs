/*
 * Binds a PageServiceProxy to the SetStypeAccountsPeroidService address and defines no calls of
 * its own.
 */
namespace CarpaServer.Service.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class SetStypeAccountsPeroidServiceProxy : PageServiceProxy {
		public SetStypeAccountsPeroidServiceProxy() : base("CarpaServer/CarpaServer.Service.SetStypeAccountsPeroidService.ajax") {
		}
	}
}
