/*
 * Forwards two calls to the VoucherManageService endpoint. Both send one hash under the key obj
 * and report an Int32 through onSuccess.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
	public class VoucherManageServiceProxy : Carpa.Net.PageServiceProxy {
		public VoucherManageServiceProxy() : base("CarpaServer/CarpaServer.Base.VoucherManageService.ajax") {
		}

		public void DeleteMethod(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("DeleteMethod", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
		public void SetDefaultVoucher(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Same shape as DeleteMethod; only the remote method name string differs.
			base.Invoke<System.Int32>("SetDefaultVoucher", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
	}
}
