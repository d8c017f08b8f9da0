/*
 * Points the base page proxy at its .ajax address and declares nothing else.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class UQryYMDSaleReportStatServiceProxy : PageServiceProxy
	{
		public UQryYMDSaleReportStatServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.UQryYMDSaleReportStatService.ajax")
		{
		}
	}
}
