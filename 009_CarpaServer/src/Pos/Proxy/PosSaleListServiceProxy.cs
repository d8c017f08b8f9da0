/*
 * Points a page proxy at the PosSaleListService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
	public class PosSaleListServiceProxy : PageServiceProxy
	{
		public PosSaleListServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosSaleListService.ajax"){}
	}
}
