/*
 * Binds a page service proxy to its service path and adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class AccountBankQueryCondtionServiceProxy : PageServiceProxy
	{
		public AccountBankQueryCondtionServiceProxy()
			: base("CarpaServer/CarpaServer.Account.AccountBankQueryCondtionService.ajax")
		{
		}
	}
}
