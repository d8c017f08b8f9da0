/*
 * Page service proxy bound to the Stock AllotDistQueryLineService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class AllotDistQueryLineServiceProxy : PageServiceProxy
	{
 public AllotDistQueryLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotDistQueryLineService.ajax")
 {
 }
	}
}
