/*
 * Client proxy bound to the BillJsConfigService ajax path, adding no calls to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class BillJsConfigServiceProxy : PageServiceProxy
	{
		public BillJsConfigServiceProxy():
			base("CarpaServer/CarpaServer.Account.BillJsConfigService.ajax")
		{
		}
	}
}
