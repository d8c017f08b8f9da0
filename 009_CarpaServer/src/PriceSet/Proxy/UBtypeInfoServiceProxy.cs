/*
 * Points a page proxy at the UBtypeInfoService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceSet.Proxy
{
	public class UBtypeInfoServiceProxy : PageServiceProxy
	{
		public UBtypeInfoServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UBtypeInfoService.ajax"){}
	}
}
