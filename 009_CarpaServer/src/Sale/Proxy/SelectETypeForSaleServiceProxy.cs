/*
 * Client proxy whose one call, doSaveBill, sends the whole bill hash under the key "bill" and
 * hands the server's list reply to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
	public class SelectETypeForSaleServiceProxy : PageServiceProxy {

		public SelectETypeForSaleServiceProxy() : base("CarpaServer/CarpaServer.Sale.SelectETypeForSaleService.ajax") {
		}

		public void doSaveBill(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("doSaveBill", new HashObject(new string[] { "bill" }, bill), onSuccess, null);
		}

	}

}
