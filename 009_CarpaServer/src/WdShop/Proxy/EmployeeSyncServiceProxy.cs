/*
 * Calls the EmployeeSyncService page service to sync or delete by a typesid string. Both calls
 * send the string under the key "typesid" and report a bool to the callback.
 */
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy {
	/// <summary>
	/// 服务代理类：EmployeeSyncServiceProxy
	/// </summary>
	public class EmployeeSyncServiceProxy : Carpa.Net.PageServiceProxy {
		public EmployeeSyncServiceProxy() : base("CarpaServer/CarpaServer.WdShop.EmployeeSyncService.ajax") { }
		/// <summary>
		///同步操作
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DoSyncService(string typesid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"DoSyncService",
					new HashObject(new string[]{"typesid"}, new object[]{typesid}),
					onSuccess);
			}
		/// <summary>
		///删除
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DoDeleteService(string typesid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				// Shares its request shape with DoSyncService; only the remote method name
				// differs.
				Invoke<bool>(
					"DoDeleteService",
					new HashObject(new string[]{"typesid"}, new object[]{typesid}),
					onSuccess);
			}
	}
}
