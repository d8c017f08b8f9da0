/*
 * Proxy that fetches a user's configuration as an IHashObject by passing userId under the key
 * userId, either blocking or through an onSuccess callback.
 */
using Carpa.Collections;

namespace CarpaServer.Expressage.Proxy {
	/// <summary>
	/// 客递鸟用户配置 KDBirdInfoService WEB服务代理
	/// </summary>
	public class KDBirdInfoServiceProxy : Carpa.Net.PageServiceProxy {
		
		public KDBirdInfoServiceProxy() : base("CarpaServer/CarpaServer.Expressage.KDBirdInfoService.ajax") {
		}
		
		/// <summary>
		/// 获取客递鸟用户配置
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="onSuccess"></param>
		public void GetInfo(string userId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// userId is passed unchanged as the only entry, and the callback receives the
			// resulting hash.
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetInfo", new Carpa.Collections.HashObject(new string[]{"userId"}, new object[]{userId}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 获取客递鸟用户配置
		/// </summary>
		/// <param name="userId"></param>
		public Carpa.Collections.IHashObject GetInfo(string userId) {
			// Synchronous form that returns the same hash to the caller.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetInfo", new Carpa.Collections.HashObject(new string[]{"userId"}, new object[]{userId})
			);
		}
	}
}
