/*
 * Points a page service proxy at the PriceTableInputService path; it adds no remote methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceProtect.Proxy
{
	public class PriceTableInputServiceProxy : PageServiceProxy
	{
		public PriceTableInputServiceProxy()  : base("CarpaServer/CarpaServer.PriceProtect.PriceTableInputService.ajax")
		{
		}

	}
}
