/*
 * Client proxy whose Save sends data under the key "data" through the untyped Invoke, so onSuccess
 * receives no typed result.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
	public class CopyRightBaseNewServiceProxy : PageServiceProxy {

		public CopyRightBaseNewServiceProxy() : base("CarpaServer/CarpaServer.Service.CopyRightBaseNewService.ajax") {
		}

		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Save", new HashObject(new string[] { "data" }, data), onSuccess, null);
		}

	}

}
