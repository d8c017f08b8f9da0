/*
 * Binds a PageServiceProxy to the PromoPtypeSelectorService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy
{
	public class PromoPtypeSelectorServiceProxy : PageServiceProxy
	{
		public PromoPtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PromoPtypeSelectorService.ajax")
		{}
	}
}
