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
	    
    }

}
