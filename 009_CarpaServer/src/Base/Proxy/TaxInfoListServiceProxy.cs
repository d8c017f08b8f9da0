/*
 * Client-side proxy for the tax info list service. Delete sends the id under the key "id" and
 * hands the server's Boolean reply to onSuccess.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
	public class TaxInfoListServiceProxy : PageServiceProxy {

		public TaxInfoListServiceProxy() : base("CarpaServer/CarpaServer.Base.TaxInfoListService.ajax") {
		}

		public void Delete(object id, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			this.Invoke<Boolean>("Delete", new HashObject(new string[] { "id" }, id), onSuccess, null);
		}

	}

}
