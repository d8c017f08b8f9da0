/*
 * Only points the base proxy at its service path and declares no remote calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class AccountStypeDtypeInputServiceProxy : PageServiceProxy
	{
		public AccountStypeDtypeInputServiceProxy()
			: base("CarpaServer/CarpaServer.Account.AccountStypeDtypeInputService.ajax")
		{
		}
	}
}
