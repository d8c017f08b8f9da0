/*
 * Client proxy bound to the IncExpListBaseService ajax path, with no calls beyond
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class IncExpListBaseServiceProxy : PageServiceProxy
	{
		public IncExpListBaseServiceProxy():
			base("CarpaServer/CarpaServer.Account.IncExpListBaseService.ajax")
		{
		}
	}
}
