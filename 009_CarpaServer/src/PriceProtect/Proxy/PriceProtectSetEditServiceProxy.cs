/*
 * Forwards a single save call to the PriceProtectSetEditService endpoint.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.PriceProtect.Proxy {
	public class PriceProtectSetEditServiceProxy : Carpa.Net.PageServiceProxy {
		public PriceProtectSetEditServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetEditService.ajax") {
		}

		public void SavePpData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The whole obj hash travels under one key, and the outcome comes back as an Int32
			// through onSuccess.
			base.Invoke<System.Int32>("SavePpData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
	}
}
