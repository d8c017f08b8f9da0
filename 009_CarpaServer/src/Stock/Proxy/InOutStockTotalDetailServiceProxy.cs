/*
 * Page service proxy bound to the Stock InOutStockTotalDetailService ajax endpoint; it adds no
 * calls of its own.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class InOutStockTotalDetailServiceProxy : PageServiceProxy
	{
 public InOutStockTotalDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.InOutStockTotalDetailService.ajax")
 {
 }
	}
}
