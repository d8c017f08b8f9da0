/*
 * Points a page service proxy at the AccountPeriodCalGCService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class AccountPeriodCalGCServiceProxy : PageServiceProxy
	{
		public AccountPeriodCalGCServiceProxy()  : base("CarpaServer/CarpaServer.Service.AccountPeriodCalGCService.ajax")
		{
		}

	}
}
