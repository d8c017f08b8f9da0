/*
 * Points the base page proxy at its .ajax address only.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Selector.Proxy
{
	public class VchPCSelectorVServiceProxy : PageServiceProxy
	{
		public VchPCSelectorVServiceProxy()
			: base("CarpaServer/CarpaServer.Selector.VchPCSelectorVService.ajax")
		{
		}
	}
}
