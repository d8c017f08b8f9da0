/*
 * Proxy for ApplyAppFromWebShopService in which six operations come in pairs: one overload passes
 * its result to a WebServiceSucceedEventHandler, the other takes no handler and returns the value
 * from Invoke directly. SaveAutoUpdate is the only call offered in handler form alone. Both forms
 * of a pair build the same argument map, so a key change must be made in both.
 */
namespace CarpaServer.WebShop.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class ApplyAppFromWebShopServiceProxy : PageServiceProxy { 
		public ApplyAppFromWebShopServiceProxy():
				base("CarpaServer/CarpaServer.WebShop.ApplyAppFromWebShopService.ajax") {
		}

		public void GetEShopsInfo(WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetEShopsInfo", new HashObject(), onSuccess);
		}

		/// <summary>
		/// Returns the IList from the call itself rather than through a handler.
		/// </summary>
		public IList GetEShopsInfo() {
			return base.Invoke<IList>("GetEShopsInfo", new HashObject());
		}

		/// <summary>
		/// The key cpmpanyName must stay as it stands; renaming the parameter leaves the request
		/// unchanged, but editing the key string changes it.
		/// </summary>
		public void EshopCompanyRegister(string cpmpanyName, string password, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("EshopCompanyRegister", new HashObject(new string[] { "cpmpanyName", "password" }, new object[] { cpmpanyName, password }), onSuccess);
		}

		public string EshopCompanyRegister(string cpmpanyName, string password) {
			return base.Invoke<string>("EshopCompanyRegister", new HashObject(new string[] { "cpmpanyName", "password" }, new object[] { cpmpanyName, password }));
		}

		public void GetEshopLogistics(WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetEshopLogistics", new HashObject(), onSuccess);
		}

		public string GetEshopLogistics() {
			return base.Invoke<string>("GetEshopLogistics", new HashObject());
		}

		public void ImportKtypeandEtype(string type, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("ImportKtypeandEtype", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess);
		}

		public string ImportKtypeandEtype(string type) {
			return base.Invoke<string>("ImportKtypeandEtype", new HashObject(new string[] { "type" }, new object[] { type }));
		}

		public void DZTConfig(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("DZTConfig", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
		}

		/// <summary>
		/// The IHashObject is nested whole as the single value under data, and the string result is
		/// returned.
		/// </summary>
		public string DZTConfig(IHashObject data) {
			return base.Invoke<string>("DZTConfig", new HashObject(new string[] { "data" }, new object[] { data }));
		}

		public void GetDZTConfig(string eShopID, string branchID, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetDZTConfig", new HashObject(new string[] { "eShopID", "branchID" }, new object[] { eShopID, branchID }), onSuccess);
		}

		/// <summary>
		/// Takes two id strings and returns the IHashObject from Invoke.
		/// </summary>
		public IHashObject GetDZTConfig(string eShopID, string branchID) {
			return base.Invoke<IHashObject>("GetDZTConfig", new HashObject(new string[] { "eShopID", "branchID" }, new object[] { eShopID, branchID }));
		}

		/// <summary>
		/// Eight settings go in one map: six bools, an int hour and a ktypeid string, each key
		/// aligned by index with its value.
		/// </summary>
		public void SaveAutoUpdate(bool isEnabled, int hour, bool isDownFreight, bool isUpdateQty, string ktypeid, bool isUpdateQtyZero, bool isOrderKtype, bool isUpdateCode, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("SaveAutoUpdate", new HashObject(new string[] { "isEnabled", "hour", "isDownFreight", "isUpdateQty", "ktypeid", "isUpdateQtyZero", "isOrderKtype", "isUpdateCode" }, new object[] { isEnabled, hour, isDownFreight, isUpdateQty, ktypeid, isUpdateQtyZero, isOrderKtype, isUpdateCode }), onSuccess);
		}
	}
}
