/*
 * Binds a PageServiceProxy to the TaxInfoSelectorService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy
{
	public class TaxInfoSelectorServiceProxy : PageServiceProxy
	{
		public TaxInfoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.TaxInfoSelectorService.ajax")
		{}
	}
}
