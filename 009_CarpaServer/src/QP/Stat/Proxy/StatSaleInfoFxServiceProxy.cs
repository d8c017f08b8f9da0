/*
 * Client proxy bound to the StatSaleInfoFxService ajax path, with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
	public class StatSaleInfoFxServiceProxy : PageServiceProxy
	{
		public StatSaleInfoFxServiceProxy():
			base("CarpaServer/CarpaServer.QP.Stat.StatSaleInfoFxService.ajax")
		{
		}
	}
}
