/*
 * Forwards calls to the QPVipCardCodeModifyService endpoint. Reading card info has both callback
 * and returning overloads, while ChangeVipCardCode is callback-only and untyped.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Nvip.Proxy {
	public class QPVipCardCodeModifyServiceProxy : Carpa.Net.PageServiceProxy {
		public QPVipCardCodeModifyServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.QPVipCardCodeModifyService.ajax") {
		}

		public void ReadVipCardInfo(string vipcardid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The vipcardid string is the only argument, and the card data reaches onSuccess as an
			// IHashObject.
			base.Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject ReadVipCardInfo(string vipcardid) {
			// Returns the IHashObject from Invoke directly and sends the same vipcardid key as the
			// callback form.
			return base.Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
		}

		public void ChangeVipCardCode(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// The data hash goes through the non-generic Invoke, so no typed result is produced.
			base.Invoke("ChangeVipCardCode", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
		}
	}
}
