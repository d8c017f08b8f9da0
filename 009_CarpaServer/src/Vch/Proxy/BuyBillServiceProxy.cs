/*
 * Proxy for BuyBillService. It extends GoodsBillServiceProxy and passes its own service path to
 * that base. It adds bill operations: loading order bills, getting a bill code again for a loaded
 * order, lookups that return bool, IList, decimal, string or IHashObject results, and handling of
 * auto-saved drafts. Most lookups have both a handler overload and an overload that returns
 * directly. getLoadedData, autoSaveBuyBill and delSaveAutoDraft use the non-generic Invoke and
 * handler, so they deliver no typed result.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
	public class BuyBillServiceProxy : GoodsBillServiceProxy {

		public BuyBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyBillService.ajax") { }

		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			// The operation needs no arguments, so an empty HashObject is sent.
			Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}

		public bool IfValidateAccount() {
			return Invoke<bool>("IfValidateAccount", new HashObject());
		}

		public void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Takes a non-generic IList rather than an IHashObject and sends it under the key
			// data.
			Invoke<IList>("LoadOrderBill", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	
		public void BuyLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("BuyLoadOrderReGetBillCode", new HashObject(new string[] {"bill"}, new object[] {bill}), onSuccess, null);						
		}	
		
		public IHashObject BuyLoadOrderReGetBillCode(IHashObject bill) {
			return Invoke<IHashObject>("BuyLoadOrderReGetBillCode", new HashObject(new string[] {"bill"}, new object[] {bill}));						
		}	
 
		public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<IList> onSuccess) {
			// All order ids travel in the one string orderids, and the result comes back as an
			// IList.
			Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[] {"orderids"}, new object[] {orderids}), onSuccess, null);
		}

		public IList GetOrderBillExistsId(string orderids) {
			return Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[] {"orderids"}, new object[] {orderids}));
		}	
		
		public void GetBtypeArAp(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess) {
			// The result is typed as decimal, so the handler receives a number rather than a
			// collection.
			Invoke<decimal>("GetBtypeArAp", new HashObject(new string[] {"param"}, new object[] {param}), onSuccess, null);
		}

		public decimal GetBtypeArAp(IHashObject param) {
			return Invoke<decimal>("GetBtypeArAp", new HashObject(new string[] {"param"}, new object[] {param}));
		}

		public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
			// Uses the non-generic Invoke and WebServiceSucceedEventHandler, so the handler gets
			// no typed result. The request is an empty HashObject.
			Invoke("getLoadedData", new HashObject(), onSuccess, null);
		}
		
		public void GetBaseFullName(string dbName, string etypeid,WebServiceSucceedEventHandler<string> onSuccess) {
			Invoke<string>("GetBaseFullName", new HashObject(new string[] {"dbName","etypeid"}, new object[] {dbName,etypeid}), onSuccess, null);
		}

		public string GetBaseFullName(string dbName,string etypeid) {
			return Invoke<string>("GetBaseFullName", new HashObject(new string[] {"dbName","etypeid"}, new object[] {dbName,etypeid}));
		}
		
		public void GetKtypeInfo(string typeid,int billtype,string contrlName,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The three values are sent in key order typeid, billtype, contrlName. Only the
			// handler form exists for this lookup.
			Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[] {"typeid","billtype","contrlName"}, new object[] {typeid,billtype,contrlName}), onSuccess, null);
		}
		/// <summary>
		/// 自动保存采购单
		/// </summary>
		public void autoSaveBuyBill(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// Like getLoadedData, this call uses the untyped handler, so success is signalled
			// without a typed value.
			Invoke("autoSaveBuyBill", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
		
		/// <summary>
		/// 删除自动保存草稿
		/// </summary>
		public void delSaveAutoDraft(string billguid, WebServiceSucceedEventHandler onSuccess) {
			// The draft is identified only by billguid, the same key that the draft lookups below
			// send.
			Invoke("delSaveAutoDraft", new HashObject(new string[] {"billguid"}, new object[] {billguid}), onSuccess, null);
		}
		
		/// <summary>
		/// 获取采购多结算账户自动保存
		/// </summary>
		public void GetMultAtypeAutoBill(string billguid, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetMultAtypeAutoBill", new HashObject(new string[] {"billguid"}, new object[] {billguid}), onSuccess, null);
		}

		/// <summary>
		/// 根据单据类型获取当前账户自动保存的数据
		/// </summary>
		public void getAutoSaveDraftBillDetails(string billguid, string billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			// billtype is passed as a string here, unlike the int billtype that other calls in
			// this document send.
			Invoke<IList>("getAutoSaveDraftBillDetails", new HashObject(new string[] {"billguid","billtype"}, new object[] {billguid,billtype}), onSuccess, null);
		}

		/// <summary>
		/// 根据单据类型获取当前账户自动保存的数据
		/// </summary>
		public IList getAutoSaveDraftBillDetails(string billguid, string billtype) {
			return Invoke<IList>("getAutoSaveDraftBillDetails", new HashObject(new string[] {"billguid","billtype"}, new object[] {billguid,billtype}));
		}
	}
}
