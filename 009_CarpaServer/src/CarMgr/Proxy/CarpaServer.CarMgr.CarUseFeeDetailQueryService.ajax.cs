/*
 * Constructs a PageServiceProxy for its service path, with no methods of its own.
 */
using Carpa.Net;

namespace CarpaServer.CarMgr.Proxy
{
	public class CarUseFeeDetailQueryServiceProxy : PageServiceProxy
	{
		public CarUseFeeDetailQueryServiceProxy()
			: base("CarpaServer/CarpaServer.CarMgr.CarUseFeeDetailQueryService.ajax")
		{
		}
	}
}
