/*
 * Declares a page service proxy that only passes a fixed ajax path to its base.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class EtypeSelectorServiceProxy : PageServiceProxy
	{
		public EtypeSelectorServiceProxy():base("CarpaServer/CarpaServer.Common.EtypeSelectorService.ajax")
		{}
	}
}
