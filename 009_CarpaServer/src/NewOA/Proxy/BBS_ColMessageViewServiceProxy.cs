/*
 * Forwards one call, DoDel, to the BBS_ColMessageViewService endpoint.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.NewOA.Proxy {
	public class BBS_ColMessageViewServiceProxy : Carpa.Net.PageServiceProxy {
		public BBS_ColMessageViewServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColMessageViewService.ajax") {
		}

		public void DoDel(int id, WebServiceSucceedEventHandler onSuccess) {
			// The int id is boxed into the values array, and the non-generic Invoke and handler
			// are used instead of a typed result.
			base.Invoke("DoDel", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
		}
	}
}
