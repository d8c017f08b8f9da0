/*
 * Points a page proxy at the UBuyAnalyseCharService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class UBuyAnalyseCharServiceProxy : PageServiceProxy
	{
		public UBuyAnalyseCharServiceProxy() : base("CarpaServer/CarpaServer.Buy.UBuyAnalyseCharService.ajax"){}
	}
}
