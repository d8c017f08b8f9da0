/*
 * Supplies only its service path to PageServiceProxy and defines no calls itself.
 */
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class PtypeItemBuySearchInputServiceProxy : PageServiceProxy
	{
		public PtypeItemBuySearchInputServiceProxy()
			: base("CarpaServer/CarpaServer.Buy.PtypeItemBuySearchInputService.ajax")
		{
		}
	}
}
