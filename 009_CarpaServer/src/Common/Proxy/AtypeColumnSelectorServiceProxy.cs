/*
 * Forwards one call, GetAtypeAll, to the AtypeColumnSelectorService endpoint and returns an IList
 * through a callback.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Common.Proxy {
	public class AtypeColumnSelectorServiceProxy : Carpa.Net.PageServiceProxy {
		public AtypeColumnSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AtypeColumnSelectorService.ajax") {
		}

		public void GetAtypeAll(Carpa.Collections.IHashObject pageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The caller's pageParams hash is sent whole as one argument rather than spread into
			// separate keys.
			base.Invoke<System.Collections.IList>("GetAtypeAll", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess, null);
		}
	}
}
