/*
 * Defines a page service proxy with no extra methods; only the base constructor's ajax path is set
 * here.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class AccountTimeLineServiceProxy : PageServiceProxy
	{
		public AccountTimeLineServiceProxy():base("CarpaServer/CarpaServer.Account.AccountTimeLineService.ajax")
		{}
	}
}
