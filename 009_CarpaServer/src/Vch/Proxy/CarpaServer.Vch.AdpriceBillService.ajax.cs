/*
 * Adds price-loading calls to a bill proxy that derives from GoodsBillServiceProxy rather than
 * PageServiceProxy, so it also carries whatever that base provides. LoadPrice, LoadListPrice and
 * GetStypeAllStockCostPrice each come in two forms that send the same keys. One form passes the
 * result to an onSuccess handler and the other returns what Invoke yields. Both forms of a call
 * must keep the same method name and keys to reach the same remote call.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class AdpriceBillServiceProxy : GoodsBillServiceProxy {
		public AdpriceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.AdpriceBillService.ajax") { }

		public void LoadPrice(
			Carpa.Collections.IHashObject data
			, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>(
				"LoadPrice"
				, new HashObject(
					new string[] {"data"}
					, new object[] {data})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// Returns the IHashObject from Invoke directly instead of taking a handler.
		/// </summary>
		public Carpa.Collections.IHashObject LoadPrice(
			Carpa.Collections.IHashObject data) {
			return this.Invoke<Carpa.Collections.IHashObject>(
				"LoadPrice"
				, new HashObject(
					new string[] {"data"}
					, new object[] {data}));
		}
		
		public void LoadListPrice(
			string id
			, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>(
				"LoadListPrice"
				, new HashObject(
					new string[] {"id"}
					, new object[] {id})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// LoadListPrice takes a single string id and yields an IList. The other two calls instead
		/// wrap an IHashObject under "data" and yield an IHashObject.
		/// </summary>
		public System.Collections.IList LoadListPrice(
			string id) {
			return this.Invoke<System.Collections.IList>(
				"LoadListPrice"
				, new HashObject(
					new string[] {"id"}
					, new object[] {id}));
		}
		
		public void GetStypeAllStockCostPrice(
			Carpa.Collections.IHashObject data
			, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetStypeAllStockCostPrice"
				, new HashObject(
					new string[] {"data"}
					, new object[] {data})
				, onSuccess
				, null);
		}
		
		public Carpa.Collections.IHashObject GetStypeAllStockCostPrice(
			Carpa.Collections.IHashObject data) {
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetStypeAllStockCostPrice"
				, new HashObject(
					new string[] {"data"}
					, new object[] {data}));
		}
	}
}
