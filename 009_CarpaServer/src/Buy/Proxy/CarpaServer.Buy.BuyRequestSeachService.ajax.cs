/*
 * Binds the base page proxy to its service path and adds no calls.
 */
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	public class BuyRequestSeachServiceProxy : PageServiceProxy
	{
		public BuyRequestSeachServiceProxy()
			: base("CarpaServer/CarpaServer.Buy.BuyRequestSeachService.ajax")
		{
		}
	}
}
