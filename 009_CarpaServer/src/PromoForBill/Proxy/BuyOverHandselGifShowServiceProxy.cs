/*
 * Client proxy for the BuyOverHandselGifShow service. Each call has a callback form and a
 * direct-return form, and both forms build the same arguments.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PromoForBill.Proxy {
	public class BuyOverHandselGifShowServiceProxy : PageServiceProxy {

		public BuyOverHandselGifShowServiceProxy() : base("CarpaServer/CarpaServer.PromoForBill.BuyOverHandselGifShowService.ajax") {
		}

		/// <summary>
		/// param is passed as one nested hash under the key "param", not spread into its own keys.
		/// </summary>
		public void GetRuleData(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetRuleData", new HashObject(new string[] { "param" }, param), onSuccess, null);
		}

		public IHashObject GetRuleData(IHashObject param) {
			return this.Invoke<IHashObject>("GetRuleData", new HashObject(new string[] { "param" }, param));
		}

		/// <summary>
		/// The ptypeid string goes under the key "ptypeid", and both forms read the reply as a
		/// hash.
		/// </summary>
		public void GetSelGifInfo(String ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetSelGifInfo", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess, null);
		}

		public IHashObject GetSelGifInfo(String ptypeid) {
			return this.Invoke<IHashObject>("GetSelGifInfo", new HashObject(new string[] { "ptypeid" }, ptypeid));
		}

	}

}
