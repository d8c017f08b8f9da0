/*
 * Points the base page proxy at its .ajax service address only.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
	public class NBPHBtypeOrderServiceProxy : PageServiceProxy
	{
		public NBPHBtypeOrderServiceProxy()
			: base("CarpaServer/CarpaServer.PH.NBPHBtypeOrderService.ajax")
		{
		}
	}
}
