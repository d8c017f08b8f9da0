/*
 * Client proxy whose GetFullName sends the data hash under the key "data" and hands the string
 * reply to onSuccess. It has no direct-return form.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
	public class FactStocksListServiceProxy : PageServiceProxy {

		public FactStocksListServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksListService.ajax") {
		}

		public void GetFullName(IHashObject data, WebServiceSucceedEventHandler<String> onSuccess) {
			this.Invoke<String>("GetFullName", new HashObject(new string[] { "data" }, data), onSuccess, null);
		}

	}

}
