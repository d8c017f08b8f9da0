/*
 * Sets the base page proxy's .ajax service address and declares nothing else.
 */
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuyPtypeOrderDetailServiceProxy : PageServiceProxy
	{
		public BuyPtypeOrderDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Buy.BuyPtypeOrderDetailService.ajax")
		{
		}
	}
}
