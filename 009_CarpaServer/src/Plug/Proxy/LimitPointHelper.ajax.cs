/*
 * Proxy that checks a limit key remotely and yields a bool, either through onSuccess or as a
 * direct return value.
 */
using Carpa.Collections;

namespace CarpaServer.Plug.Proxy {
	/// <summary>
	/// 插件功能限制点帮助类 LimitPointHelper WEB服务代理
	/// </summary>
	public class LimitPointHelperProxy : Carpa.Net.PageServiceProxy {
		
		public LimitPointHelperProxy() : base("CarpaServer/CarpaServer.Plug.LimitPointHelper.ajax") {
		}
		
		/// <summary>
		/// 验证客户端插件功能限制点
		/// </summary>
		/// <param name="limitkey">limitkey</param>
		/// <param name="onSuccess"></param>
		public void ExistsLimit_Client(string limitkey, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// limitkey is the single entry, and the bool answer arrives in onSuccess.
			this.Invoke<bool>(
				"ExistsLimit_Client", new Carpa.Collections.HashObject(new string[]{"limitkey"}, new object[]{limitkey}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 验证客户端插件功能限制点
		/// </summary>
		/// <param name="limitkey">limitkey</param>
		public bool ExistsLimit_Client(string limitkey) {
			// Blocking form; the caller gets the bool from Invoke as the return value.
			return this.Invoke<bool>(
				"ExistsLimit_Client", new Carpa.Collections.HashObject(new string[]{"limitkey"}, new object[]{limitkey})
			);
		}
	}
}
