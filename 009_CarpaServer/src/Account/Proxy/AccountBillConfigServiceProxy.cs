/*
 * Declares a page service proxy that adds no calls of its own and is built on one fixed ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class AccountBillConfigServiceProxy : PageServiceProxy
	{
		public AccountBillConfigServiceProxy():base("CarpaServer/CarpaServer.Account.AccountBillConfigService.ajax")
		{}
	}
}
