/*
 * Page service proxy bound to the Stat SalePtypeStockQtyService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class SalePtypeStockQtyServiceProxy : PageServiceProxy
	{
 public SalePtypeStockQtyServiceProxy() : base("CarpaServer/CarpaServer.Stat.SalePtypeStockQtyService.ajax")
 {
 }
	}
}
