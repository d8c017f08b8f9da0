/*
 * Client proxy bound to the DwHkFxDetailService ajax path, declaring only the path-passing
 * constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class DwHkFxDetailServiceProxy : PageServiceProxy
	{
		public DwHkFxDetailServiceProxy():
			base("CarpaServer/CarpaServer.Account.DwHkFxDetailService.ajax")
		{
		}
	}
}
