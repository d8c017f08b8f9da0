/*
 * Forwards calls by name to the ReleaseOmProducteListService endpoint set in the constructor. Each
 * method packs its arguments into a HashObject, hands it to the base Invoke with onSuccess, and
 * passes null as the last argument.
 */
using System;
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
	public class ReleaseOmProducteListServiceProxy : Carpa.Net.PageServiceProxy {
		public ReleaseOmProducteListServiceProxy() : base("CarpaServer/CarpaServer.Base.ReleaseOmProducteListService.ajax") {
		}

		public void GetTree(Carpa.Net.WebServiceSucceedEventHandler<System.Object> onSuccess) {
			// GetTree takes no arguments, so an empty HashObject is sent, and the reply arrives
			// untyped as Object.
			base.Invoke<System.Object>("GetTree", new HashObject(), onSuccess, null);
		}
		public void GetReleaseOMPtype(System.Collections.IList list, System.String ptyeclssid, System.Boolean specal, System.Decimal specalprice, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The four names and four values are listed in the same order, so adding a parameter
			// means extending both arrays together.
			base.Invoke<System.Int32>("GetReleaseOMPtype", new HashObject(new string[] { "list", "ptyeclssid", "specal", "specalprice" }, new object[] { list, ptyeclssid, specal, specalprice }), onSuccess, null);
		}
		public void CancelReleaseOMPtype(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("CancelReleaseOMPtype", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
		}
	}
}
