/*
 * Binds a PageServiceProxy to the StypeMultiLinearInfoService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy
{
	public class StypeMultiLinearInfoServiceProxy : PageServiceProxy
	{
		public StypeMultiLinearInfoServiceProxy() : base("CarpaServer/CarpaServer.Common.StypeMultiLinearInfoService.ajax")
		{}
	}
}
