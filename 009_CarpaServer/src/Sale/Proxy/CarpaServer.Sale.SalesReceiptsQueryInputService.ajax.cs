/*
 * Fixes the base proxy to its service path, adding no calls of its own.
 */
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
	public class SalesReceiptsQueryInputServiceProxy : PageServiceProxy
	{
		public SalesReceiptsQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.Sale.SalesReceiptsQueryInputService.ajax")
		{
		}
	}
}
