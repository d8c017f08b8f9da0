/*
 * Page service proxy for the WdShop WdShopServiceGoodsSelectorService endpoint. It exposes one
 * call, heihei, which sends an empty HashObject and completes through an untyped success handler.
 */
namespace CarpaServer.WdShop.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class WdShopServiceGoodsSelectorServiceProxy : PageServiceProxy
	{
 public WdShopServiceGoodsSelectorServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdShopServiceGoodsSelectorService.ajax")
 {
 }
		public void heihei(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("heihei", new HashObject(), onSuccess);
		}
	}
}
