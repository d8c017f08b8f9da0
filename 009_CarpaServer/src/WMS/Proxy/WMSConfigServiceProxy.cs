/*
 * Calls the WMSConfigService page service to save settings, reporting a bool to the callback, and
 * to rebuild ERP bills.
 */
using Carpa.Collections;

namespace CarpaServer.WMS.Proxy {
	/// <summary>
	/// 服务代理类：WMSConfigServiceProxy
	/// </summary>
	public class WMSConfigServiceProxy : Carpa.Net.PageServiceProxy {
		public WMSConfigServiceProxy() : base("CarpaServer/CarpaServer.WMS.WMSConfigService.ajax") { }
		/// <summary>
		///保存
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doSave(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"doSave",
					new HashObject(new string[]{"par"}, new object[]{par}),
					onSuccess);
			}
		/// <summary>
		///重建ERP单据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doWmsErpRebuilt(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				// doWmsErpRebuilt sends an empty HashObject because the call takes no arguments,
				// and its callback carries no typed result.
				Invoke(
					"doWmsErpRebuilt",
					new HashObject(),
					onSuccess);
			}
	}
}
