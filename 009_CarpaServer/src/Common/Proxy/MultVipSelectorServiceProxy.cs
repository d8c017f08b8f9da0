/*
 * Binds a PageServiceProxy to the MultVipSelectorService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy
{
	public class MultVipSelectorServiceProxy : PageServiceProxy
	{
		public MultVipSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.MultVipSelectorService.ajax")
		{}
	}
}
