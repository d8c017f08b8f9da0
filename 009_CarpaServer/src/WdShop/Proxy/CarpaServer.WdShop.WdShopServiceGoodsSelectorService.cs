/*
 * Exposes the remote method heihei on the address given to PageServiceProxy as one asynchronous
 * call with no arguments and no typed result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	/// <summary>
	/// CarpaServer.WdShop.WdShopServiceGoodsSelectorService远程代理类
	/// </summary>
	public class WdShopServiceGoodsSelectorServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.WdShop.WdShopServiceGoodsSelectorService.ajax
		/// </summary>
		public WdShopServiceGoodsSelectorServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdShopServiceGoodsSelectorService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：heihei
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void heihei(WebServiceSucceedEventHandler onSuccess)
		{
			// The non-generic Invoke gets an empty HashObject, since heihei takes no arguments.
			Invoke("heihei", new HashObject(), onSuccess, null);
		}	}
}
