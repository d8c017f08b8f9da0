/*
 * Gives the base page proxy its .ajax service address and nothing more.
 */
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	public class InitColorSizeServiceProxy : PageServiceProxy
	{
		public InitColorSizeServiceProxy()
			: base("CarpaServer/CarpaServer.Service.InitColorSizeService.ajax")
		{
        }
    }
}
