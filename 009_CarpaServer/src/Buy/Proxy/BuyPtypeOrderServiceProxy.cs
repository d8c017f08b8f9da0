/*
 * Points a page proxy at the BuyPtypeOrderService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuyPtypeOrderServiceProxy : PageServiceProxy
	{
		public BuyPtypeOrderServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyPtypeOrderService.ajax"){}
	}
}
