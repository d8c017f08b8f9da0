/*
 * Calls the Belvovel_OrderBillQueryService page service to add and run download configurations,
 * modify bills and audit them. The download calls use a callback with no typed result, while the
 * ModifyBill and AuditBill callbacks receive a bool. Each call names the remote method and passes
 * its arguments in a HashObject.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy {
	/// <summary>
	/// 服务代理类：Belvovel_OrderBillQueryServiceProxy
	/// </summary>
	public class Belvovel_OrderBillQueryServiceProxy : Carpa.Net.PageServiceProxy {
		public Belvovel_OrderBillQueryServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.Belvovel_OrderBillQueryService.ajax") { }
		/// <summary>
		///新增下载配置
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void AddDownLoadOrderBill(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				// AddDownLoadOrderBill takes no arguments, so an empty HashObject is sent as the
				// argument set.
				Invoke(
					"AddDownLoadOrderBill",
					new HashObject(),
					onSuccess);
			}
		/// <summary>
		///下载配置
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DownLoadOrderBill(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				Invoke(
					"DownLoadOrderBill",
					new HashObject(new string[]{"data"}, new object[]{data}),
					onSuccess);
			}
		/// <summary>
		///修改
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void ModifyBill(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				// The whole list goes under the single key "list".
				Invoke<bool>(
					"ModifyBill",
					new HashObject(new string[]{"list"}, new object[]{list}),
					onSuccess);
			}
		/// <summary>
		///审核单据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void AuditBill(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"AuditBill",
					new HashObject(new string[]{"data"}, new object[]{data}),
					onSuccess);
			}
	}
}
