/*
 * Points a page proxy at the AccountYearRepService ajax endpoint and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class AccountYearRepServiceProxy : PageServiceProxy
	{
		public AccountYearRepServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountYearRepService.ajax"){}
	}
}
