/*
 * Points PageServiceProxy at the PtypeItemBuySearchService endpoint and declares no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Buy.Proxy
{
	public class PtypeItemBuySearchServiceProxy : PageServiceProxy
	{
		public PtypeItemBuySearchServiceProxy() : base("CarpaServer/CarpaServer.Buy.PtypeItemBuySearchService.ajax")
		{
		}
	}
}
