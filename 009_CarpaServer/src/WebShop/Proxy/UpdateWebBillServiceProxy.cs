/*
 * Proxy for UpdateWebBillService whose calls each report an IHashObject through their handler:
 * reading auto-update settings, sending a code list, and three date-range downloads.
 */
namespace CarpaServer.WebShop.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class UpdateWebBillServiceProxy : PageServiceProxy { 
		public UpdateWebBillServiceProxy():
				base("CarpaServer/CarpaServer.WebShop.UpdateWebBillService.ajax") {
		}

		/// <summary>
		/// No arguments are needed, so an empty HashObject is sent.
		/// </summary>
		public void QueryAutoUpdate(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("QueryAutoUpdate", new HashObject(), onSuccess);
		}

		public void UpdateCode(IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("UpdateCode", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess);
		}

		/// <summary>
		/// DownLoad, DownLoadFreight and AutoDownLoad use the same beginDate and endDate keys and
		/// pass the dates as strings exactly as the caller supplies them; only the operation name
		/// differs.
		/// </summary>
		public void DownLoad(string beginDate, string endDate, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("DownLoad", new HashObject(new string[] { "beginDate", "endDate" }, new object[] { beginDate, endDate }), onSuccess);
		}

		public void DownLoadFreight(string beginDate, string endDate, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("DownLoadFreight", new HashObject(new string[] { "beginDate", "endDate" }, new object[] { beginDate, endDate }), onSuccess);
		}

		public void AutoDownLoad(string beginDate, string endDate, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("AutoDownLoad", new HashObject(new string[] { "beginDate", "endDate" }, new object[] { beginDate, endDate }), onSuccess);
		}
	}
}
