/*
 * Points a page service proxy at the GiveBillGlInputService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.GiveBill.Proxy
{
	public class GiveBillGlInputServiceProxy : PageServiceProxy
	{
		public GiveBillGlInputServiceProxy()  : base("CarpaServer/CarpaServer.GiveBill.GiveBillGlInputService.ajax")
		{
		}

	}
}
