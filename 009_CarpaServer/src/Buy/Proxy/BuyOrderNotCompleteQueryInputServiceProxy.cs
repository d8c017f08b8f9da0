/*
 * Binds a PageServiceProxy to the BuyOrderNotCompleteQueryInputService ajax path, adding no
 * methods.
 */
using Carpa.Net;
namespace CarpaServer.Buy.Proxy
{
	public class BuyOrderNotCompleteQueryInputServiceProxy : PageServiceProxy
	{
		public BuyOrderNotCompleteQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyOrderNotCompleteQueryInputService.ajax")
		{}
	}
}
