/*
 * Binds PageServiceProxy to the CarUseFeeDetailQueryService endpoint without adding any calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.CarMgr.Proxy
{
	public class CarUseFeeDetailQueryServiceProxy : PageServiceProxy
	{
		public CarUseFeeDetailQueryServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarUseFeeDetailQueryService.ajax")
		{
		}
	}
}
