/*
 * Proxy bound to the ProductSelectorService endpoint path, declaring nothing beyond its
 * constructor.
 */
using Carpa.Net;
using Carpa.Collections;
using Carpa.CoreFX;

namespace CarpaServer.Base.Proxy {
public class ProductSelectorServiceProxy : PageServiceProxy
{
	public ProductSelectorServiceProxy()
		: base("CarpaServer/CarpaServer.Base.ProductSelectorService.ajax")
	{
	}
}
}
