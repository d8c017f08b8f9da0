using Carpa.Net;
using Carpa.Archives;
using Carpa.Collections;
using Carpa.Expressions;
namespace CarpaServer.CarMgr.Proxy
{
	/// <summary>
	/// Exposes only the endpoint path and declares no service methods.
	/// </summary>
	public class CarUseFeeDetailQueryServiceProxy : PageServiceProxy
	{
		public CarUseFeeDetailQueryServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarUseFeeDetailQueryService.ajax")
		{
		}
	}
}
