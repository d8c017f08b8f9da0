/*
 * Calls the UFO_TempletUpLoadService page service to save data and to fetch file-path
 * configuration. Both methods wrap one hash argument in a HashObject and deliver the returned hash
 * to the callback.
 */
using Carpa.Collections;

namespace CarpaServer.UFO.Proxy {
	/// <summary>
	/// 服务代理类：UFO_TempletUpLoadServiceProxy
	/// </summary>
	public class UFO_TempletUpLoadServiceProxy : Carpa.Net.PageServiceProxy {
		public UFO_TempletUpLoadServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFO_TempletUpLoadService.ajax") { }
		/// <summary>
		///保存
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DoSave(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"DoSave",
					new HashObject(new string[]{"data"}, new object[]{data}),
					onSuccess);
			}
		/// <summary>
		///取配置
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doGetFilePath(Carpa.Collections.IHashObject info, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				// The argument goes under the key "info", not "data" as in DoSave.
				Invoke<Carpa.Collections.IHashObject>(
					"doGetFilePath",
					new HashObject(new string[]{"info"}, new object[]{info}),
					onSuccess);
			}
	}
}
