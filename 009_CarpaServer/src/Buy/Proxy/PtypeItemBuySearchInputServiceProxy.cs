/*
 * Binds PageServiceProxy to the PtypeItemBuySearchInputService endpoint without adding any calls
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Buy.Proxy
{
	public class PtypeItemBuySearchInputServiceProxy : PageServiceProxy
	{
		public PtypeItemBuySearchInputServiceProxy() : base("CarpaServer/CarpaServer.Buy.PtypeItemBuySearchInputService.ajax")
		{
		}
	}
}
