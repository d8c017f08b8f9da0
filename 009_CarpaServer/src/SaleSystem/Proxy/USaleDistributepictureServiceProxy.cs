/*
 * Sets the .ajax service address for the base page proxy; no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class USaleDistributepictureServiceProxy : PageServiceProxy
	{
		public USaleDistributepictureServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.USaleDistributepictureService.ajax")
		{
		}
	}
}
