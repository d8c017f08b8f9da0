/*
 * Forwards one call, FrozeBusiness, to the FrozeBusinessService endpoint.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Service.Proxy {
	public class FrozeBusinessServiceProxy : Carpa.Net.PageServiceProxy {
		public FrozeBusinessServiceProxy() : base("CarpaServer/CarpaServer.Service.FrozeBusinessService.ajax") {
		}

		public void FrozeBusiness(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// The data hash is sent under the key data via the non-generic Invoke, so onSuccess is
			// the untyped handler.
			base.Invoke("FrozeBusiness", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
		}
	}
}
