/*
 * Proxy for ProductAssociateService: QuerySaleType sends one eshopid and reports a list, and
 * UpdateCode sends a list and reports an IHashObject.
 */
namespace CarpaServer.WebShop.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class ProductAssociateServiceProxy : PageServiceProxy { 
		public ProductAssociateServiceProxy():
				base("CarpaServer/CarpaServer.WebShop.ProductAssociateService.ajax") {
		}

		public void QuerySaleType(string eshopid, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("QuerySaleType", new HashObject(new string[] { "eshopid" }, new object[] { eshopid }), onSuccess);
		}

		/// <summary>
		/// Same key and result type as UpdateWebBillServiceProxy.UpdateCode, but sent to this
		/// class's own service path.
		/// </summary>
		public void UpdateCode(IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("UpdateCode", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess);
		}
	}
}
