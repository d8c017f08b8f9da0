/*
 * Calls the WmsBillDownloadService page service for three steps on WMS bills: downloading bills,
 * deleting WMS draft bill data and creating ERP detail bills. Each method sends one parameter hash
 * under the key "par" and hands the returned hash to the callback. The proxy itself enforces no
 * order between the calls.
 */
using Carpa.Collections;

namespace CarpaServer.WMS.BillSync.Proxy {
	/// <summary>
	/// 服务代理类：WmsBillDownloadServiceProxy
	/// </summary>
	public class WmsBillDownloadServiceProxy : Carpa.Net.PageServiceProxy {
		public WmsBillDownloadServiceProxy() : base("CarpaServer/CarpaServer.WMS.BillSync.WmsBillDownloadService.ajax") { }
		/// <summary>
		///下载单据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doDownLoadBill(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"doDownLoadBill",
					new HashObject(new string[]{"par"}, new object[]{par}),
					onSuccess);
			}
		/// <summary>
		///删除WMS草稿单数据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doDeleteDrafBill(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				// The string literal, not the C# method name, selects the remote method, so
				// renaming the C# method leaves the call unchanged.
				Invoke<Carpa.Collections.IHashObject>(
					"doDeleteDrafBill",
					new HashObject(new string[]{"par"}, new object[]{par}),
					onSuccess);
			}
		/// <summary>
		///处理ERP单据
		/// </summary>
		/// <param name="onSuccess">数据返回时发生的事件(回调函数)</param>
		public void doCreateErpDetailsBill(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				Invoke<Carpa.Collections.IHashObject>(
					"doCreateErpDetailsBill",
					new HashObject(new string[]{"par"}, new object[]{par}),
					onSuccess);
			}
	}
}
