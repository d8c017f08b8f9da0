/*
 * Client proxy for the WdShopBindService ajax path. AccountBinding wraps the caller's parameters
 * under one key and returns an IHashObject through a callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class WdShopBindServiceProxy : PageServiceProxy
	{
		public WdShopBindServiceProxy():
			base("CarpaServer/CarpaServer.WdShop.WdShopBindService.ajax")
		{
		}
		
		/// <summary>
		///账户绑定
		/// </summary>
		/// <param name="parashash">参数</param>
		public void AccountBinding (IHashObject parashash, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("AccountBinding", new HashObject(new string[] { "parashash" }, new object[] { parashash }), onSuccess, null);
		}
		
		/// <summary>
		///清空账户信息
		/// </summary>
		
		public void ClearAccountInfo (WebServiceSucceedEventHandler onSuccess)
		{
			// The non-generic Invoke and WebServiceSucceedEventHandler are used, so neither
			// ClearAccountInfo form yields a result value.
			this.Invoke("ClearAccountInfo", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		///清空账户信息
		/// </summary>
		
		public void ClearAccountInfo ()
		{
			this.Invoke("ClearAccountInfo", new HashObject());
		}
	}
}
