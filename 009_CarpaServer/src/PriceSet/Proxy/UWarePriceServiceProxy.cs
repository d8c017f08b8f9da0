/*
 * Points a page proxy at the UWarePriceService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceSet.Proxy
{
	public class UWarePriceServiceProxy : PageServiceProxy
	{
		public UWarePriceServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UWarePriceService.ajax"){}
	}
}
