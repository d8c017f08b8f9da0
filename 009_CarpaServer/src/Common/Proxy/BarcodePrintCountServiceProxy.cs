/*
 * Declares a page service proxy with no calls of its own, bound to one ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class BarcodePrintCountServiceProxy : PageServiceProxy
	{
		public BarcodePrintCountServiceProxy():base("CarpaServer/CarpaServer.Common.BarcodePrintCountService.ajax")
		{}
	}
}
