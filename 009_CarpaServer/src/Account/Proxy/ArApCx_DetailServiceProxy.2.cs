/*
 * Client proxy for the ArApCx_DetailService page service: GetPreArApTotal sends one hash of input
 * under the key "data" to the remote method of the same name, and the returned hash goes to the
 * caller's callback.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy {
	/// <summary>
	/// 服务代理类：ArApCx_DetailServiceProxy
	/// </summary>
	public class ArApCx_DetailServiceProxy : Carpa.Net.PageServiceProxy {
		public ArApCx_DetailServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApCx_DetailService.ajax") { }
		/// <summary>
		///取值
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void GetPreArApTotal(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"GetPreArApTotal",
					new HashObject(new string[]{"data"}, new object[]{data}),
					onSuccess);
			}
	}
}
