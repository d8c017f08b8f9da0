/*
 * Proxy whose constructor hands a fixed ajax service path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class ProductSelectorServiceProxy : PageServiceProxy
	{
		public ProductSelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.ProductSelectorService.ajax") {}
	}
}
