/*
 * Binds a service path to the base proxy, adding nothing more.
 */
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
	public class CompressDataServiceProxy : PageServiceProxy
	{
		public CompressDataServiceProxy()
			: base("CarpaServer/CarpaServer.Pos.CompressDataService.ajax")
		{
		}
	}
}
