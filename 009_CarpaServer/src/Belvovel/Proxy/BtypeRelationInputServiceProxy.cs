/*
 * Declares a page service proxy that only fixes its ajax path through the base constructor.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Belvovel.Proxy
{
	public class BtypeRelationInputServiceProxy : PageServiceProxy
	{
		public BtypeRelationInputServiceProxy():base("CarpaServer/CarpaServer.Belvovel.BtypeRelationInputService.ajax")
		{}
	}
}
