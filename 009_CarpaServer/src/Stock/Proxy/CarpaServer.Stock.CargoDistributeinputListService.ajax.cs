/*
 * Constructs PageServiceProxy for this service path and declares no further methods.
 */
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class CargoDistributeinputListServiceProxy : PageServiceProxy
	{
		public CargoDistributeinputListServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.CargoDistributeinputListService.ajax")
		{
		}
	}
}
