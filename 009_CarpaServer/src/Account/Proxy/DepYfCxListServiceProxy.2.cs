/*
 * Client proxy bound to the DepYfCxListService ajax path, with no calls beyond the base class.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class DepYfCxListServiceProxy : PageServiceProxy
	{
		public DepYfCxListServiceProxy():
			base("CarpaServer/CarpaServer.Account.DepYfCxListService.ajax")
		{
		}
	}
}
