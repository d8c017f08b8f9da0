/*
 * Client proxy bound to the JcOrderBillInputService ajax path, adding no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class JcOrderBillInputServiceProxy : PageServiceProxy
	{
		public JcOrderBillInputServiceProxy():
			base("CarpaServer/CarpaServer.WdShop.JcOrderBillInputService.ajax")
		{
		}
	}
}
