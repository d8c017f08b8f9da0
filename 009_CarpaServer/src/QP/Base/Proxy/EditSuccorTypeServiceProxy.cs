/*
 * Forwards one save call to the EditSuccorTypeService endpoint.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Base.Proxy {
	public class EditSuccorTypeServiceProxy : Carpa.Net.PageServiceProxy {
		public EditSuccorTypeServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.EditSuccorTypeService.ajax") {
		}

		public void DoSave(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// The data hash is sent under the key data through the non-generic Invoke and handler,
			// so no typed result is produced.
			base.Invoke("DoSave", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
		}
	}
}
