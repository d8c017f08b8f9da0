using System;
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示零售单代理服务调用类。
    /// </summary>
    public class RetailBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
		/// 表示零售单代理服务调用类。
		/// </summary>
        public RetailBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.RetailBillService.ajax")
		{
			
		}
		
		
	
	
	
		/// <summary>
		/// 异步请求RetailBillService的getLoadedData方法
		/// </summary>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
		{
			// The method name string must match the server method exactly, including its
			// lower-case first letter. An empty HashObject sends no arguments.
			Invoke("getLoadedData", new HashObject(), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的Test方法
		/// </summary>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void Test(WebServiceSucceedEventHandler onSuccess)
		{
			// This sends no arguments, and the reply reaches onSuccess untyped. Unlike the other
			// calls here, there is no result type to convert to.
			Invoke("Test", new HashObject(), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的OpenBox方法（打开钱箱）
		/// </summary>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void OpenBox(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("OpenBox", new HashObject(), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的SaveBeforePromoteData方法
		/// </summary>
		/// <param name="data">参数data</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void SaveBeforePromoteData(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The key "data" must match the server parameter name. The keys and values arrays pair
			// up by position, so both must stay the same length and in the same order.
			Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RetailBillService的SaveBeforePromoteData方法
		/// </summary>
		/// <param name="data">参数data</param>
		/// <returns>服务返回值。</returns>
		public IList SaveBeforePromoteData(IHashObject data)
		{
			// This synchronous overload returns the reply directly instead of through a callback.
			// It must keep the same method name and key as the asynchronous form.
			return Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[] {"data"}, new object[] { data }));
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的LoadBeforePromoteData方法
		/// </summary>
		/// <param name="PormoteBillNumberid">参数PormoteBillNumberid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void LoadBeforePromoteData(System.Int32 PormoteBillNumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The key is spelled "PormoteBillNumberid" to match the server parameter. Correcting
			// the spelling here alone would stop the id from reaching the server.
			Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[] {"PormoteBillNumberid"}, new object[] { PormoteBillNumberid }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RetailBillService的LoadBeforePromoteData方法
		/// </summary>
		/// <param name="PormoteBillNumberid">参数PormoteBillNumberid</param>
		/// <returns>服务返回值。</returns>
		public IHashObject LoadBeforePromoteData(System.Int32 PormoteBillNumberid)
		{
			// This uses the same spelled key as the asynchronous overload, and the two must change
			// together.
			return Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[] {"PormoteBillNumberid"}, new object[] { PormoteBillNumberid }));
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的DeleteBeforePromoteData方法
		/// </summary>
		/// <param name="PormoteBillNumberid">参数PormoteBillNumberid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void DeleteBeforePromoteData(System.Int32 PormoteBillNumberid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			// This uses the same "PormoteBillNumberid" key as the load calls. The server's Boolean
			// reply is handed to onSuccess.
			Invoke<System.Boolean>("DeleteBeforePromoteData", new HashObject(new string[] {"PormoteBillNumberid"}, new object[] { PormoteBillNumberid }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的GetPromoPtypeQty方法
		/// </summary>
		/// <param name="promoid">参数promoid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetPromoPtypeQty(string promoid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// promoid is passed as a string here, whereas the promotion bill id above is an Int32.
			Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[] {"promoid"}, new object[] { promoid }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RetailBillService的GetPromoPtypeQty方法
		/// </summary>
		/// <param name="promoid">参数promoid</param>
		/// <returns>服务返回值。</returns>
		public IHashObject GetPromoPtypeQty(string promoid)
		{
			return Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[] {"promoid"}, new object[] { promoid }));
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的GetCustomerCodeByBtype方法
		/// </summary>
		/// <param name="ptypeid">参数ptypeid</param>
		/// <param name="dealBtypeID">参数dealBtypeID</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetCustomerCodeByBtype(string ptypeid, string dealBtypeID, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			// The two values follow the key order ptypeid, dealBtypeID. Swapping either array
			// alone would send each id under the other's name.
			Invoke<System.String>("GetCustomerCodeByBtype", new HashObject(new string[] {"ptypeid", "dealBtypeID"}, new object[] { ptypeid, dealBtypeID }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RetailBillService的GetCustomerCodeByBtype方法
		/// </summary>
		/// <param name="ptypeid">参数ptypeid</param>
		/// <param name="dealBtypeID">参数dealBtypeID</param>
		/// <returns>服务返回值。</returns>
		public System.String GetCustomerCodeByBtype(string ptypeid, string dealBtypeID)
		{
			return Invoke<System.String>("GetCustomerCodeByBtype", new HashObject(new string[] {"ptypeid", "dealBtypeID"}, new object[] { ptypeid, dealBtypeID }));
		}
		
	
		/// <summary>
		/// 异步请求RetailBillService的GetPromoQty方法
		/// </summary>
		/// <param name="promoid">参数promoid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetPromoQty(string promoid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// GetPromoQty returns a list, while GetPromoPtypeQty returns a single hash object. The
			// two are not interchangeable.
			Invoke<IList>("GetPromoQty", new HashObject(new string[] {"promoid"}, new object[] { promoid }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RetailBillService的GetPromoQty方法
		/// </summary>
		/// <param name="promoid">参数promoid</param>
		/// <returns>服务返回值。</returns>
		public IList GetPromoQty(string promoid)
		{
			return Invoke<IList>("GetPromoQty", new HashObject(new string[] {"promoid"}, new object[] { promoid }));
		}

		/// <summary>
		/// One of the checks a retail bill passes before posting (checkMode 503 to 515); "erroNum"
		/// below 0 stops the post with the check's message.
		/// </summary>
		public IHashObject CheckMutuRetailDly(int checkMode, int vchtype, int vchcode)
		{
			return Invoke<IHashObject>("CheckMutuRetailDly", new HashObject(new string[] {"checkMode", "vchtype", "vchcode"}, new object[] { checkMode, vchtype, vchcode }));
		}

		/// <summary>
		/// The guid of the bill's master record, by which the payment services know it; empty
		/// when it has none.
		/// </summary>
		public string GetGuid(string vchtype, string vchcode)
		{
			return Invoke<string>("GetGuid", new HashObject(new string[] {"vchtype", "vchcode"}, new object[] { vchtype, vchcode }));
		}

		/// <summary>
		/// Deletes a parked retail bill.
		/// </summary>
		public void DelHangUpRetailBill(int vchcode)
		{
			base.Invoke("DelHangUpRetailBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}

		/// <summary>
		/// Deletes the parked bills of the shift.
		/// </summary>
		public void DeleteHangBill(int workNum, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("DeleteHangBill", new Carpa.Collections.HashObject(new string[] { "workNum" }, new object[] { workNum }), onSuccess);
		}

		/// <summary>
		/// Deletes the parked bills of the shift before it is handed over.
		/// </summary>
		public void DeleteHangBillByWorkNum(int workNum, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("DeleteHangBillByWorkNum", new Carpa.Collections.HashObject(new string[] { "workNum" }, new object[] { workNum }), onSuccess);
		}

		/// <summary>
		/// The bundle promotions that the bill's lines meet.
		/// </summary>
		public System.Collections.IList GetBindPromoFull(Carpa.Collections.IHashObject param)
		{
			return base.Invoke<System.Collections.IList>("GetBindPromoFull", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// How the input box takes shortcuts (1: up to three characters as a shortcut, longer text as a product code).
		/// </summary>
		public int GetHotKeyStyle()
		{
			return base.Invoke<int>("GetHotKeyStyle", new Carpa.Collections.HashObject());
		}

		/// <summary>
		/// The points the bill gives (integral).
		/// </summary>
		public Carpa.Collections.IHashObject GetIntegralDetail(string vchcode, string vchtype)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetIntegralDetail", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
		}

		/// <summary>
		/// Whether the promotion stands alone (isalone).
		/// </summary>
		public int GetIsAlone(int promovchcode)
		{
			return base.Invoke<int>("GetIsAlone", new Carpa.Collections.HashObject(new string[] { "promovchcode" }, new object[] { promovchcode }));
		}

		/// <summary>
		/// The shortcut codes of the input box.
		/// </summary>
		public Carpa.Collections.IHashObject GetKeyWords()
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetKeyWords", new Carpa.Collections.HashObject());
		}

		/// <summary>
		/// The single-product promotions that the line meets.
		/// </summary>
		public System.Collections.IList GetOnePromoFull(Carpa.Collections.IHashObject param)
		{
			return base.Invoke<System.Collections.IList>("GetOnePromoFull", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The product that the scanned code names, with its price.
		/// </summary>
		public void GetRetailPtypeInfo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetRetailPtypeInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
		}

		/// <summary>
		/// The products that the typed text finds.
		/// </summary>
		public void GetSelectBaseInfo(string basicType, int status, string key, string ktypeid, string date, int vipCardId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("GetSelectBaseInfo", new Carpa.Collections.HashObject(new string[] { "basicType", "status", "key", "ktypeid", "date", "vipCardId" }, new object[] { basicType, status, key, ktypeid, date, vipCardId }), onSuccess);
		}

		/// <summary>
		/// The stored-value card (lssave, cursave).
		/// </summary>
		public Carpa.Collections.IHashObject GetVipCardCurSave(int cardId)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetVipCardCurSave", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
		}

		/// <summary>
		/// The member card's holder (holdername, holdertel, ...).
		/// </summary>
		public Carpa.Collections.IHashObject GetVipCardInfo(string cardId)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetVipCardInfo", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
		}

		/// <summary>
		/// Whether the shift has no parked bills.
		/// </summary>
		public void HaveHangBill(int workNum, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("HaveHangBill", new Carpa.Collections.HashObject(new string[] { "workNum" }, new object[] { workNum }), onSuccess);
		}

		/// <summary>
		/// Starts a cashier's shift; its number.
		/// </summary>
		public int InsertLework(Carpa.Collections.IHashObject param)
		{
			return base.Invoke<int>("InsertLework", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The lines of the bill in the named table.
		/// </summary>
		public void LoadDly(string dlyName, int vchcode, int vchtype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("LoadDly", new Carpa.Collections.HashObject(new string[] { "dlyName", "vchcode", "vchtype" }, new object[] { dlyName, vchcode, vchtype }), onSuccess);
		}

		/// <summary>
		/// The header of a retail bill.
		/// </summary>
		public void LoadDlyNdxRetail(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("LoadDlyNdxRetail", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
		}

		/// <summary>
		/// The lines of a parked bill.
		/// </summary>
		public void LoadHangBillDly(string ktypeid, int vchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("LoadHangBillDly", new Carpa.Collections.HashObject(new string[] { "ktypeid", "vchcode" }, new object[] { ktypeid, vchcode }), onSuccess);
		}

		/// <summary>
		/// Takes the total off the stored-value card (negative codes when it cannot).
		/// </summary>
		public int ModifyVipSaveTotal(Carpa.Collections.IHashObject param)
		{
			return base.Invoke<int>("ModifyVipSaveTotal", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The texts of the function keys.
		/// </summary>
		public void RinghtHotKey(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("RinghtHotKey", new Carpa.Collections.HashObject(), onSuccess);
		}

		/// <summary>
		/// Saves the bill's payments (negative when it fails).
		/// </summary>
		public void SaveRetailDlyA(System.Collections.IList accounts, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("SaveRetailDlyA", new Carpa.Collections.HashObject(new string[] { "accounts" }, new object[] { accounts }), onSuccess);
		}

		/// <summary>
		/// Whether the shift has bills.
		/// </summary>
		public void SelectDlyNdxRetailByWorkNum(int workNum, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("SelectDlyNdxRetailByWorkNum", new Carpa.Collections.HashObject(new string[] { "workNum" }, new object[] { workNum }), onSuccess);
		}

		/// <summary>
		/// Ends the cashier's shift.
		/// </summary>
		public void UpdateLeoWork(int workNum, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("UpdateLeoWork", new Carpa.Collections.HashObject(new string[] { "workNum" }, new object[] { workNum }), onSuccess);
		}

		/// <summary>
		/// Writes the retail bill's lines for the saved bill vchcode; the bill's data back.
		/// </summary>
		public void CreateRetailDly(int vchcode, int mode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("CreateRetailDly", new Carpa.Collections.HashObject(new string[] { "vchcode", "mode" }, new object[] { vchcode, mode }), onSuccess);
		}

		/// <summary>
		/// The member card's type and standing (integral, lssave, ...).
		/// </summary>
		public Carpa.Collections.IHashObject GetCardType(string vipCardNo)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetCardType", new Carpa.Collections.HashObject(new string[] { "vipCardNo" }, new object[] { vipCardNo }));
		}

		/// <summary>
		/// Turns the draft bill vchcode into the saved bill and records the member's sale; whether it held.
		/// </summary>
		public void UpdateRetailDlyDraftAndVipSale(int vchcode, Carpa.Collections.IHashObject param, System.Collections.IList details, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("UpdateRetailDlyDraftAndVipSale", new Carpa.Collections.HashObject(new string[] { "vchcode", "param", "details" }, new object[] { vchcode, param, details }), onSuccess);
		}

		/// <summary>
		/// Records the member's sale (savings, discount, points) for the bill.
		/// </summary>
		public void UpdateVipSale(Carpa.Collections.IHashObject param, System.Collections.IList details, int vchtype, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("UpdateVipSale", new Carpa.Collections.HashObject(new string[] { "param", "details", "vchtype" }, new object[] { param, details, vchtype }), onSuccess, null);
		}
	    
    }

}
