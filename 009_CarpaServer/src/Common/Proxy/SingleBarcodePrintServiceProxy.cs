/*
 * Client-side proxy for the CarpaServer.Common.SingleBarcodePrintService ajax endpoint, covering
 * product info, barcode rules, storage info, prickle lookup, an operation setting, prices and
 * price titles. Every method builds a HashObject of named arguments, or an empty one when there
 * are none, and passes it with the operation name to the inherited Invoke. Where a second overload
 * exists without onSuccess, it sends the same request and returns the typed result from Invoke.
 * GetProductInfo, searchBarRules and searchPrickle have only the handler form, and
 * GetCustonColumnByPtype has only the returning form.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///SingleBarcodePrintServiceProxy
    ///</summary>
    public class SingleBarcodePrintServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SingleBarcodePrintServiceProxy
        ///</summary>
        public SingleBarcodePrintServiceProxy() : base("CarpaServer/CarpaServer.Common.SingleBarcodePrintService.ajax") { }
		#region GetProductInfo

		///<summary>
		///GetProductInfo
		///</summary>
		///<param name="id">id</param>
		///<param name="stypeid">stypeid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void GetProductInfo(string id,string stypeid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 // Both ids travel as strings under the keys "id" and "stypeid", paired by position
			 // with the values.
			 var __args = new HashObject(new string[]{"id","stypeid",},new object[]{id,stypeid,});
			 Invoke<IHashObject>("GetProductInfo",__args,onSuccess,null);
		}

		#endregion
		#region searchBarRules

		///<summary>
		///searchBarRules
		///</summary>
		///<param name="id">id</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>System.Collections.IList</returns>
		public void searchBarRules(int id,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			 // Unlike GetProductInfo, id is an int here, so it is boxed into the object array; the
			 // key is the same text "id" but belongs to a different remote operation.
			 var __args = new HashObject(new string[]{"id",},new object[]{id,});
			 Invoke<System.Collections.IList>("searchBarRules",__args,onSuccess,null);
		}

		#endregion
		#region getStorageInfo

		///<summary>
		///getStorageInfo
		///</summary>
		///<param name="strid">条码表无档案时 此id==flowid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void getStorageInfo(string strid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 var __args = new HashObject(new string[]{"strid",},new object[]{strid,});
			 // The result reaches the caller only through onSuccess as an IHashObject; this
			 // overload returns nothing itself.
			 Invoke<IHashObject>("getStorageInfo",__args,onSuccess,null);
		}

		///<summary>
		///getStorageInfo
		///</summary>
		///<param name="strid">条码表无档案时 此id==flowid</param>
		///<returns>IHashObject</returns>
		public IHashObject getStorageInfo(string strid)
		{
			 var __args = new HashObject(new string[]{"strid",},new object[]{strid,});
			 // The returning form sends exactly the same key and value as the handler form above,
			 // so the two must be changed together.
			 return Invoke<IHashObject>("getStorageInfo",__args);
		}

		#endregion
		#region searchPrickle

		///<summary>
		///searchPrickle
		///</summary>
		///<param name="ptypeid">ptypeid</param>
		///<param name="unitid">unitid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void searchPrickle(string ptypeid,string unitid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 var __args = new HashObject(new string[]{"ptypeid","unitid",},new object[]{ptypeid,unitid,});
			 // Both ptypeid and unitid are passed as strings; nothing on this side checks them, so
			 // an empty or null value goes to the service as given.
			 Invoke<IHashObject>("searchPrickle",__args,onSuccess,null);
		}

		#endregion
		#region searchOpearConfig

		///<summary>
		///searchOpearConfig
		///</summary>
		///<param name="onSuccess">Succeed</param>
		///<returns>int</returns>
		public void searchOpearConfig(WebServiceSucceedEventHandler<int> onSuccess)
		{
			 // Even with no parameters, a new empty HashObject is passed rather than null,
			 // matching what every other call here hands to Invoke.
			 Invoke<int>("searchOpearConfig",new HashObject(),onSuccess,null);
		}

		///<summary>
		///searchOpearConfig
		///</summary>
		///<returns>int</returns>
		public int searchOpearConfig()
		{
			 // The int result is returned directly; each call builds a fresh empty HashObject, so
			 // no argument object is shared between calls.
			 return Invoke<int>("searchOpearConfig",new HashObject());
		}

		#endregion
		#region getPytpePrice

		///<summary>
		///getPytpePrice
		///</summary>
		///<param name="ptypeid">ptypeid</param>
		///<param name="stypeid">stypeid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void getPytpePrice(string ptypeid,string stypeid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 var __args = new HashObject(new string[]{"ptypeid","stypeid",},new object[]{ptypeid,stypeid,});
			 // Keys are "ptypeid" and "stypeid" in that order, paired with the two arguments by
			 // position.
			 Invoke<IHashObject>("getPytpePrice",__args,onSuccess,null);
		}

		///<summary>
		///getPytpePrice
		///</summary>
		///<param name="ptypeid">ptypeid</param>
		///<param name="stypeid">stypeid</param>
		///<returns>IHashObject</returns>
		public IHashObject getPytpePrice(string ptypeid,string stypeid)
		{
			 var __args = new HashObject(new string[]{"ptypeid","stypeid",},new object[]{ptypeid,stypeid,});
			 return Invoke<IHashObject>("getPytpePrice",__args);
		}

		#endregion
		#region getPriceTitleList

		///<summary>
		///getPriceTitleList
		///</summary>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void getPriceTitleList(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 // No arguments are needed, so an empty HashObject is sent; the IHashObject result
			 // goes to onSuccess.
			 Invoke<IHashObject>("getPriceTitleList",new HashObject(),onSuccess,null);
		}

		///<summary>
		///getPriceTitleList
		///</summary>
		///<returns>IHashObject</returns>
		public IHashObject getPriceTitleList()
		{
			 return Invoke<IHashObject>("getPriceTitleList",new HashObject());
		}

		/// <summary>
		/// Only a returning form exists for this operation; the result is an untyped IList whose
		/// element type is not fixed here.
		/// </summary>
		public System.Collections.IList GetCustonColumnByPtype()
		{
			 // The operation name is written exactly as the method name, spelling included, since
			 // the string is what selects the remote method.
			 return Invoke<System.Collections.IList>("GetCustonColumnByPtype",new HashObject());
		}

		#endregion
	}
}
