/*
 * Client-side proxy for the CarpaServer.Invoice.InVoiceXsQueryBaseService ajax endpoint: audit
 * status, deleting and auditing bills, voucher creation, red-word checks and reversal, template
 * completion and value checks. Each method copies its arguments into a HashObject whose key
 * strings pair with the values by position, then calls the inherited Invoke with the operation
 * name. Overloads that take onSuccess return nothing and hand the typed result to that handler
 * with null as the last argument. The overloads without it return the result of Invoke directly,
 * or return nothing for CheckFaPiao. Several operations, such as GetIsAuditing, DelInvoice,
 * AuditingBill, BatchCreateVoucher, GetStypeID, DeletePassRedBill and RedWordAndDelete, have only
 * the handler form.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Invoice.Proxy
{
	///<summary>
    ///InVoiceXsQueryBaseServiceProxy
    ///</summary>
    public class InVoiceXsQueryBaseServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///InVoiceXsQueryBaseServiceProxy
        ///</summary>
        public InVoiceXsQueryBaseServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InVoiceXsQueryBaseService.ajax") { }
		#region GetIsAuditing

		///<summary>
		///GetIsAuditing
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>int</returns>
		public void GetIsAuditing(int billnumberid,WebServiceSucceedEventHandler<int> onSuccess)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // The int result reaches the caller only through onSuccess; there is no returning
			 // overload for GetIsAuditing.
			 Invoke<int>("GetIsAuditing",__args,onSuccess,null);
		}

		#endregion
		#region DelInvoice

		///<summary>
		///DelInvoice
		///</summary>
		///<param name="obj">单据主键及单据类型等信息</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void DelInvoice(IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 // The whole IHashObject is sent as one value under the key "obj", nested rather than
			 // spread into separate keys, so its inner keys are whatever the caller put in.
			 var __args = new HashObject(new string[]{"obj",},new object[]{obj,});
			 Invoke<IHashObject>("DelInvoice",__args,onSuccess,null);
		}

		#endregion
		#region AuditingBill

		///<summary>
		///AuditingBill
		///</summary>
		///<param name="nBillIds">nBillIds</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void AuditingBill(string nBillIds,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 // nBillIds is one string sent as is; no splitting or checking of several ids happens
			 // on this side.
			 var __args = new HashObject(new string[]{"nBillIds",},new object[]{nBillIds,});
			 Invoke<IHashObject>("AuditingBill",__args,onSuccess,null);
		}

		#endregion
		#region HasCreateVoucher

		///<summary>
		///HasCreateVoucher
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>bool</returns>
		public void HasCreateVoucher(int billnumberid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // Handler form of HasCreateVoucher; the bool result goes to onSuccess and the same
			 // single key is used as in the returning overload.
			 Invoke<bool>("HasCreateVoucher",__args,onSuccess,null);
		}

		///<summary>
		///HasCreateVoucher
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<returns>bool</returns>
		public bool HasCreateVoucher(int billnumberid)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // Returns the bool from Invoke directly, so the caller has the answer as soon as this
			 // call returns.
			 return Invoke<bool>("HasCreateVoucher",__args);
		}

		#endregion
		#region GetRedWordInfo

		///<summary>
		///GetRedWordInfo
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>IHashObject</returns>
		public void GetRedWordInfo(int billnumberid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // The IHashObject result is passed to onSuccess; the returning overload below sends
			 // the same request.
			 Invoke<IHashObject>("GetRedWordInfo",__args,onSuccess,null);
		}

		///<summary>
		///GetRedWordInfo
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<returns>IHashObject</returns>
		public IHashObject GetRedWordInfo(int billnumberid)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 return Invoke<IHashObject>("GetRedWordInfo",__args);
		}

		#endregion
		#region JSCanBeRedWord

		///<summary>
		///JSCanBeRedWord
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>bool</returns>
		public void JSCanBeRedWord(string billnumberid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			 // Here billnumberid is a string, while the other billnumberid operations in this
			 // proxy take an int, yet the key text is the same "billnumberid".
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 Invoke<bool>("JSCanBeRedWord",__args,onSuccess,null);
		}

		///<summary>
		///JSCanBeRedWord
		///</summary>
		///<param name="billnumberid">billnumberid</param>
		///<returns>bool</returns>
		public bool JSCanBeRedWord(string billnumberid)
		{
			 var __args = new HashObject(new string[]{"billnumberid",},new object[]{billnumberid,});
			 // Returning form of JSCanBeRedWord; it keeps the string parameter type of the handler
			 // form.
			 return Invoke<bool>("JSCanBeRedWord",__args);
		}

		#endregion
		#region BatchCreateVoucher

		///<summary>
		///BatchCreateVoucher
		///</summary>
		///<param name="billids">billids</param>
		///<param name="billtype">billtype</param>
		///<param name="atidObject">atidObject</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>System.Collections.IList</returns>
		public void BatchCreateVoucher(string billids,int billtype,IHashObject atidObject,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			 // Values of three types, a string, an int and an IHashObject, share one object array,
			 // so billtype is boxed; the keys must stay in this order to match.
			 var __args = new HashObject(new string[]{"billids","billtype","atidObject",},new object[]{billids,billtype,atidObject,});
			 Invoke<System.Collections.IList>("BatchCreateVoucher",__args,onSuccess,null);
		}

		#endregion
		#region GetStypeID

		///<summary>
		///GetStypeID
		///</summary>
		///<param name="billids">billids</param>
		///<param name="billType">凭证类型</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>System.Collections.IList</returns>
		public void GetStypeID(string billids,int billType,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			 // The key is "billType" with a capital T, unlike "billtype" in BatchCreateVoucher,
			 // and is used exactly as written.
			 var __args = new HashObject(new string[]{"billids","billType",},new object[]{billids,billType,});
			 Invoke<System.Collections.IList>("GetStypeID",__args,onSuccess,null);
		}

		#endregion
		#region AutoFinishTemplate

		///<summary>
		///AutoFinishTemplate
		///</summary>
		///<param name="data">data</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>System.Collections.IList</returns>
		public void AutoFinishTemplate(IHashObject data,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			 var __args = new HashObject(new string[]{"data",},new object[]{data,});
			 // The caller's IHashObject is nested under the single key "data"; the IList result
			 // goes to onSuccess.
			 Invoke<System.Collections.IList>("AutoFinishTemplate",__args,onSuccess,null);
		}

		///<summary>
		///AutoFinishTemplate
		///</summary>
		///<param name="data">data</param>
		///<returns>System.Collections.IList</returns>
		public System.Collections.IList AutoFinishTemplate(IHashObject data)
		{
			 var __args = new HashObject(new string[]{"data",},new object[]{data,});
			 // Returns the IList from Invoke directly, so the returning form and the handler form
			 // both need updating when the arguments change.
			 return Invoke<System.Collections.IList>("AutoFinishTemplate",__args);
		}

		#endregion
		#region CheckFaPiao

		///<summary>
		///CheckFaPiao
		///</summary>
		///<param name="actiontype">单据类型</param>
		///<param name="billcodes">billcodes</param>
		///<param name="stypeids">stypeids</param>
		///<param name="onSuccess">Succeed</param>
		public void CheckFaPiao(string actiontype,string billcodes,string stypeids,WebServiceSucceedEventHandler onSuccess)
		{
			 var __args = new HashObject(new string[]{"actiontype","billcodes","stypeids",},new object[]{actiontype,billcodes,stypeids,});
			 // The untyped Invoke is used because no result is declared; the handler is still
			 // given, with null as the final argument.
			 Invoke("CheckFaPiao",__args,onSuccess,null);
		}

		///<summary>
		///CheckFaPiao
		///</summary>
		///<param name="actiontype">单据类型</param>
		///<param name="billcodes">billcodes</param>
		///<param name="stypeids">stypeids</param>
		public void CheckFaPiao(string actiontype,string billcodes,string stypeids)
		{
			 var __args = new HashObject(new string[]{"actiontype","billcodes","stypeids",},new object[]{actiontype,billcodes,stypeids,});
			 // This overload passes no handler and returns nothing, so it only sends the request;
			 // no value comes back to the caller.
			 Invoke("CheckFaPiao",__args);
		}

		#endregion
		#region GetCheckeValue

		///<summary>
		///GetCheckeValue
		///</summary>
		///<param name="nBillId">单据ID</param>
		///<param name="billtype">billtype</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>string</returns>
		public void GetCheckeValue(string nBillId,string billtype,WebServiceSucceedEventHandler<string> onSuccess)
		{
			 var __args = new HashObject(new string[]{"nBillId","billtype",},new object[]{nBillId,billtype,});
			 // The key is "nBillId", not "billnumberid", and the string result goes to onSuccess.
			 Invoke<string>("GetCheckeValue",__args,onSuccess,null);
		}

		///<summary>
		///GetCheckeValue
		///</summary>
		///<param name="nBillId">单据ID</param>
		///<param name="billtype">billtype</param>
		///<returns>string</returns>
		public string GetCheckeValue(string nBillId,string billtype)
		{
			 var __args = new HashObject(new string[]{"nBillId","billtype",},new object[]{nBillId,billtype,});
			 // Returns the string from Invoke; both arguments are strings, including billtype.
			 return Invoke<string>("GetCheckeValue",__args);
		}

		#endregion
		#region DeletePassRedBill

		///<summary>
		///DeletePassRedBill
		///</summary>
		///<param name="data">data</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>int</returns>
		public void DeletePassRedBill(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
		{
			 var __args = new HashObject(new string[]{"data",},new object[]{data,});
			 // Sends the caller's IHashObject under "data"; the int result is given only to
			 // onSuccess.
			 Invoke<int>("DeletePassRedBill",__args,onSuccess,null);
		}

		#endregion
		#region RedWordAndDelete

		///<summary>
		///RedWordAndDelete
		///</summary>
		///<param name="data">data</param>
		///<param name="onSuccess">Succeed</param>
		///<returns>int</returns>
		public void RedWordAndDelete(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
		{
			 var __args = new HashObject(new string[]{"data",},new object[]{data,});
			 // Same argument shape as DeletePassRedBill, with the caller's object under "data" and
			 // an int result, but the operation name string selects a different remote method.
			 Invoke<int>("RedWordAndDelete",__args,onSuccess,null);
		}

		#endregion
	}
}
