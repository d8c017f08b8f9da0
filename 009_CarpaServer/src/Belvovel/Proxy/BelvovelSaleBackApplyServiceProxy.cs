/*
 * Calls the BelvovelSaleBackApplyService page service for the apply bills handled here. Two
 * download calls report completion through a non-generic callback. The edit, audit and
 * reverse-audit calls have callbacks that receive a bool. Every method builds a HashObject from
 * parallel key and value arrays, paired by position, and passes it with the remote method name to
 * Invoke.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy {
	/// <summary>
	/// 服务代理类：BelvovelSaleBackApplyServiceProxy
	/// </summary>
	public class BelvovelSaleBackApplyServiceProxy : Carpa.Net.PageServiceProxy {
		public BelvovelSaleBackApplyServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BelvovelSaleBackApplyService.ajax") { }
		/// <summary>
		///下载采购退货申请单
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DownLoadSaleBackApply(bool isSaleBackApply, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				Invoke(
					"DownLoadSaleBackApply",
					new HashObject(new string[]{"isSaleBackApply"}, new object[]{isSaleBackApply}),
					onSuccess);
			}
		/// <summary>
		///下载采购退货申请单条件
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void DownLoadSaleBackApplyConditon(bool isSaleBackApply, Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				// The flag and the data hash travel under the keys "isSaleBackApply" and "data",
				// and the key order in the first array must line up with the value order in the
				// second.
				Invoke(
					"DownLoadSaleBackApplyConditon",
					new HashObject(new string[]{"isSaleBackApply", "data"}, new object[]{isSaleBackApply, data}),
					onSuccess);
			}
		/// <summary>
		///修改采退申请单
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void BackbillModify(ulong orderid, System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				// orderid is sent as an unsigned 64-bit value alongside the list of rows to
				// change.
				Invoke<bool>(
					"BackbillModify",
					new HashObject(new string[]{"orderid", "list"}, new object[]{orderid, list}),
					onSuccess);
			}
		/// <summary>
		///反审核采退申请单
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void FAuditBill(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				Invoke<bool>(
					"FAuditBill",
					new HashObject(new string[]{"data"}, new object[]{data}),
					onSuccess);
			}
		/// <summary>
		///审核采退申请单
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
