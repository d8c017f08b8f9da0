using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;


namespace CarpaServer.Vch.Proxy{
	/// <summary>
	///<code>void CopyBill(string nBillId, bool copySerial, WebServiceSucceedEventHandler<int> onSuccess) </code><p>
	///</p>
	///<code>void CheckWdOrder(string billnumberid, int flag, WebServiceSucceedEventHandler onSuccess) </code><p>
	///</p>
	///<code>void CheckWdOrder(string billnumberid, int flag) </code><p>
	///</p>
	///<code>void CheckAduditingBillSerial(string billtype, string billnumberid, WebServiceSucceedEventHandler<int> onSuccess) </code><p>
	///</p>
	///<code>int CheckAduditingBillSerial(string billtype, string billnumberid) </code><p>
	///</p>
	///<code>void IsContainSerial(string nbillids, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool IsContainSerial(string nbillids) </code><p>
	///</p>
	///<code>void IfVoucher(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>void CanBeCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CanBeCopy(string billnumberid) </code><p>
	///</p>
	///<code>void CanBeBackCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CanBeBackCopy(string billnumberid) </code><p>
	///</p>
	///<code>void UpdateBillCwCheck(IHashObject hashParams, WebServiceSucceedEventHandler onSuccess) </code><p>
	///</p>
	///<code>void UpdateBillCwCheckAll(IList data, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code><p>
	///</p>
	///<code>void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code><p>
	///</p>
	///<code>void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code><p>
	///</p>
	///<code>void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code><p>
	///</p>
	///<code>void HasWxAliPayBill(int nBillId, int billtype, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool HasWxAliPayBill(int nBillId, int billtype) </code><p>
	///</p>
	///<code>void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<string> onSuccess) </code><p>
	///</p>
	///<code>string GetCheckeValue(string nBillId, string billtype) </code><p>
	///</p>
	///<code>void CanBeRedWord(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CanBeRedWord(string billnumberid) </code><p>
	///</p>
	///<code>void PrintCount(string billnumberids, WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code>void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code>IList AutoFinishTemplate(IHashObject data) </code><p>
	///</p>
	///<code>void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code>void HasCreateVoucher(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool HasCreateVoucher(int billnumberid) </code><p>
	///</p>
	///<code>void JSCanBeRedWord(string billnumberid, string billtype, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool JSCanBeRedWord(string billnumberid, string billtype) </code><p>
	///</p>
	///<code>void ValidModifyBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code><p>
	///</p>
	///<code>IHashObject ValidModifyBill(IHashObject bill) </code><p>
	///</p>
	///<code>void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code><p>
	///</p>
	///<code>IHashObject doDeletedVoucher(string billIds) </code><p>
	///</p>
	///<code>void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess) </code><p>
	///</p>
	///<code>void DoRemoveRedBillExits(string ids, WebServiceSucceedEventHandler<string> onSuccess) </code><p>
	///</p>
	///<code>string DoRemoveRedBillExits(string ids) </code><p>
	///</p>
	///<code>void GetCapitalTransferBill(string BillNumberId, string BillCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code><p>
	///</p>
	///<code>void ConfirmCapitalTransfer(string billnumerId, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code><p>
	///</p>
	///<code>IHashObject ConfirmCapitalTransfer(string billnumerId) </code><p>
	///</p>
	///<code>void CheckCapitalBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CheckCapitalBill(string billids) </code><p>
	///</p>
	///<code>void CheckOnlyHasCostBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CheckOnlyHasCostBill(string billids) </code><p>
	///</p>
	///<code>void CheckBillIsBeCalled(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CheckBillIsBeCalled(int billtype, string billnumberid) </code><p>
	///</p>
	///<code>void CheckBillIsCouponUsed(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code><p>
	///</p>
	///<code>bool CheckBillIsCouponUsed(int billtype, string billnumberid) </code><p>
	///</p>
	///</summary>
	public class BillIndexAuditCxServiceProxy : PageServiceProxy, IBillIndexListService {
		/// <summary>
		/// Every call in this class goes to this one service endpoint. Each method name passed to
		/// Invoke must match a server-side operation on that service, so renaming a C# method here
		/// does not rename the remote call.
		/// </summary>
		public BillIndexAuditCxServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillIndexAuditCxService.ajax") {
		}
		#region Members

		///<summary>
		///<code> void CopyBill(string nBillId, bool copySerial, WebServiceSucceedEventHandler<int> onSuccess)  </code>
		///
		///</summary>
		public void CopyBill(string nBillId, bool copySerial, WebServiceSucceedEventHandler<int> onSuccess) {
			// The keys in the HashObject are the parameter names the server binds by, and they
			// pair with the values by position. The name array and the value array must stay the
			// same length and in the same order, or an argument reaches the wrong parameter.
			this.Invoke<int>("CopyBill", new HashObject(new string[]{ "nBillId", "copySerial" }, new object[]{ nBillId, copySerial }), onSuccess, null);
		}
		///<summary>
		///<code>void CheckWdOrder(string billnumberid, int flag, WebServiceSucceedEventHandler onSuccess)</code>
		///
		///</summary>
		public void CheckWdOrder(string billnumberid, int flag, WebServiceSucceedEventHandler onSuccess) {
			// This overload takes a callback with no type argument, so the call reports completion
			// without a typed result. The trailing null is passed in the slot after onSuccess, the
			// same as in every other asynchronous call here.
			this.Invoke("CheckWdOrder", new HashObject(new string[]{ "billnumberid", "flag" }, new object[]{ billnumberid, flag }), onSuccess, null);
		}
		///<summary>
		///<code>void CheckWdOrder(string billnumberid, int flag)</code>
		///
		///</summary>
		public void CheckWdOrder(string billnumberid, int flag) {
			// This overload passes no callback, so the caller gets no completion notice and no
			// result from this call.
			this.Invoke("CheckWdOrder", new HashObject(new string[]{ "billnumberid", "flag" }, new object[]{ billnumberid, flag }));
		}
		///<summary>
		///<code> void CheckAduditingBillSerial(string billtype, string billnumberid, WebServiceSucceedEventHandler<int> onSuccess) </code>
		///
		///</summary>
		public void CheckAduditingBillSerial(string billtype, string billnumberid, WebServiceSucceedEventHandler<int> onSuccess) {
			// The asynchronous and synchronous forms of a call send the same operation name and
			// the same keys. When one side changes, both must be kept in step.
			this.Invoke<int>("CheckAduditingBillSerial", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> int CheckAduditingBillSerial(string billtype, string billnumberid) </code>
		///
		///</summary>
		public int CheckAduditingBillSerial(string billtype, string billnumberid) {
			// The synchronous form returns the value from Invoke directly instead of delivering it
			// to a handler. On this platform a blocking call from the UI thread can stall the
			// interface, so the callback form is the one to prefer there.
			return this.Invoke<int>("CheckAduditingBillSerial", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }));
		}
		///<summary>
		///<code> void IsContainSerial(string nbillids, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void IsContainSerial(string nbillids, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The nbillids argument is a single string sent as is. Any joining of several ids into
			// that string is up to the caller, and the proxy neither splits nor checks it.
			this.Invoke<bool>("IsContainSerial", new HashObject(new string[]{ "nbillids" }, new object[]{ nbillids }), onSuccess, null);
		}
		///<summary>
		///<code> bool IsContainSerial(string nbillids) </code>
		///
		///</summary>
		public bool IsContainSerial(string nbillids) {
			return this.Invoke<bool>("IsContainSerial", new HashObject(new string[]{ "nbillids" }, new object[]{ nbillids }));
		}
		///<summary>
		///<code> void IfVoucher(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void IfVoucher(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Only the asynchronous form of IfVoucher exists. Code that needs a direct result
			// cannot get one from this proxy without a new method.
			this.Invoke<bool>("IfVoucher", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> void CanBeCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CanBeCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CanBeCopy", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool CanBeCopy(string billnumberid) </code>
		///
		///</summary>
		public bool CanBeCopy(string billnumberid) {
			return this.Invoke<bool>("CanBeCopy", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }));
		}
		///<summary>
		///<code> void CanBeBackCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CanBeBackCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CanBeBackCopy", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool CanBeBackCopy(string billnumberid) </code>
		///
		///</summary>
		public bool CanBeBackCopy(string billnumberid) {
			return this.Invoke<bool>("CanBeBackCopy", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }));
		}
		///<summary>
		///<code> void UpdateBillCwCheck(IHashObject hashParams, WebServiceSucceedEventHandler onSuccess) </code>
		///
		///</summary>
		public void UpdateBillCwCheck(IHashObject hashParams, WebServiceSucceedEventHandler onSuccess) {
			// The whole hashParams object is nested under the one key "hashParams". The server
			// sees one argument, not the entries of the object spread out as separate parameters.
			this.Invoke("UpdateBillCwCheck", new HashObject(new string[]{ "hashParams" }, new object[]{ hashParams }), onSuccess, null);
		}
		///<summary>
		///<code> void UpdateBillCwCheckAll(IList data, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void UpdateBillCwCheckAll(System.Collections.IList data, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The list is sent as one argument under the key "data". The bool result arrives only
			// through the handler.
			this.Invoke<bool>("UpdateBillCwCheckAll", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code>
		///
		///</summary>
		public void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			// The server returns an int here, not a bool. How its values are read is decided by
			// the server and the callers, not by this proxy.
			this.Invoke<int>("IsCanModifyAuditBill", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code>
		///
		///</summary>
		public void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The deletion result comes back as a hash object, so the caller can read more than a
			// yes or no. Its keys are set by the server.
			this.Invoke<IHashObject>("DeleteBill", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code>
		///
		///</summary>
		public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("DeletePassRedBill", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) </code>
		///
		///</summary>
		public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("RedWordAndDelete", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> void HasWxAliPayBill(int nBillId, int billtype, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void HasWxAliPayBill(int nBillId, int billtype, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Here the bill id is an int, while the other bill calls pass their ids as strings.
			// Callers must convert to match each signature, and the value is serialized with the
			// type it has here.
			this.Invoke<bool>("HasWxAliPayBill", new HashObject(new string[]{ "nBillId", "billtype" }, new object[]{ nBillId, billtype }), onSuccess, null);
		}
		///<summary>
		///<code> bool HasWxAliPayBill(int nBillId, int billtype) </code>
		///
		///</summary>
		public bool HasWxAliPayBill(int nBillId, int billtype) {
			return this.Invoke<bool>("HasWxAliPayBill", new HashObject(new string[]{ "nBillId", "billtype" }, new object[]{ nBillId, billtype }));
		}
		///<summary>
		///<code> void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<string> onSuccess) </code>
		///
		///</summary>
		public void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<string> onSuccess) {
			// Both the id and the bill type are sent as strings in this call. Other methods take
			// billtype as an int, so the type must follow each signature rather than a shared
			// convention.
			this.Invoke<string>("GetCheckeValue", new HashObject(new string[]{ "nBillId", "billtype" }, new object[]{ nBillId, billtype }), onSuccess, null);
		}
		///<summary>
		///<code> string GetCheckeValue(string nBillId, string billtype) </code>
		///
		///</summary>
		public string GetCheckeValue(string nBillId, string billtype) {
			return this.Invoke<string>("GetCheckeValue", new HashObject(new string[]{ "nBillId", "billtype" }, new object[]{ nBillId, billtype }));
		}
		///<summary>
		///<code> void CanBeRedWord(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CanBeRedWord(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CanBeRedWord", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool CanBeRedWord(string billnumberid) </code>
		///
		///</summary>
		public bool CanBeRedWord(string billnumberid) {
			return this.Invoke<bool>("CanBeRedWord", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }));
		}
		///<summary>
		///<code> void PrintCount(string billnumberids, WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void PrintCount(string billnumberids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The key "billnumberids" is plural and carries one string, so any list of ids must
			// already be joined by the caller.
			this.Invoke<System.Collections.IList>("PrintCount", new HashObject(new string[]{ "billnumberids" }, new object[]{ billnumberids }), onSuccess, null);
		}
		///<summary>
		///<code> void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("AutoFinishTemplate", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		///<summary>
		///<code> IList AutoFinishTemplate(IHashObject data) </code>
		///
		///</summary>
		public System.Collections.IList AutoFinishTemplate(IHashObject data) {
			return this.Invoke<System.Collections.IList>("AutoFinishTemplate", new HashObject(new string[]{ "data" }, new object[]{ data }));
		}
		///<summary>
		///<code> void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The keys are case-sensitive names. This call uses "billType", while the others use
			// "billtype", and the spelling must match what the server expects.
			this.Invoke<System.Collections.IList>("GetStypeID", new HashObject(new string[]{ "billids", "billType" }, new object[]{ billids, billType }), onSuccess, null);
		}
		///<summary>
		///<code> void HasCreateVoucher(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void HasCreateVoucher(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// HasCreateVoucher takes an int id, while IfVoucher takes a string id. The two calls
			// are not interchangeable.
			this.Invoke<bool>("HasCreateVoucher", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool HasCreateVoucher(int billnumberid) </code>
		///
		///</summary>
		public bool HasCreateVoucher(int billnumberid) {
			return this.Invoke<bool>("HasCreateVoucher", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }));
		}
		///<summary>
		///<code> void JSCanBeRedWord(string billnumberid, string billtype, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void JSCanBeRedWord(string billnumberid, string billtype, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("JSCanBeRedWord", new HashObject(new string[]{ "billnumberid", "billtype" }, new object[]{ billnumberid, billtype }), onSuccess, null);
		}
		///<summary>
		///<code> bool JSCanBeRedWord(string billnumberid, string billtype) </code>
		///
		///</summary>
		public bool JSCanBeRedWord(string billnumberid, string billtype) {
			return this.Invoke<bool>("JSCanBeRedWord", new HashObject(new string[]{ "billnumberid", "billtype" }, new object[]{ billnumberid, billtype }));
		}
		///<summary>
		///<code> void ValidModifyBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code>
		///
		///</summary>
		public void ValidModifyBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("ValidModifyBill", new HashObject(new string[]{ "bill" }, new object[]{ bill }), onSuccess, null);
		}
		///<summary>
		///<code> IHashObject ValidModifyBill(IHashObject bill) </code>
		///
		///</summary>
		public IHashObject ValidModifyBill(IHashObject bill) {
			return this.Invoke<IHashObject>("ValidModifyBill", new HashObject(new string[]{ "bill" }, new object[]{ bill }));
		}
		///<summary>
		///<code> void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code>
		///
		///</summary>
		public void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The operation name starts with a lowercase letter and is sent exactly as written.
			// Changing its case would call a different remote name.
			this.Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[]{ "billIds" }, new object[]{ billIds }), onSuccess, null);
		}
		///<summary>
		///<code> IHashObject doDeletedVoucher(string billIds) </code>
		///
		///</summary>
		public IHashObject doDeletedVoucher(string billIds) {
			return this.Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[]{ "billIds" }, new object[]{ billIds }));
		}
		///<summary>
		///<code> void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess) </code>
		///
		///</summary>
		public void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// This call sends three parameters, one of them a nested hash object, and the order of
			// the keys must match the order of the values. There is no synchronous form of this
			// call.
			this.Invoke<System.Collections.IList>("BatchCreateVoucher", new HashObject(new string[]{ "billids", "billtype", "atidObject" }, new object[]{ billids, billtype, atidObject }), onSuccess, null);
		}
		///<summary>
		///<code> void DoRemoveRedBillExits(string ids, WebServiceSucceedEventHandler<string> onSuccess) </code>
		///
		///</summary>
		public void DoRemoveRedBillExits(string ids, WebServiceSucceedEventHandler<string> onSuccess) {
			// The operation name and the key "ids" are sent as spelled here, and the result comes
			// back as a single string.
			this.Invoke<string>("DoRemoveRedBillExits", new HashObject(new string[]{ "ids" }, new object[]{ ids }), onSuccess, null);
		}
		///<summary>
		///<code> string DoRemoveRedBillExits(string ids) </code>
		///
		///</summary>
		public string DoRemoveRedBillExits(string ids) {
			return this.Invoke<string>("DoRemoveRedBillExits", new HashObject(new string[]{ "ids" }, new object[]{ ids }));
		}
		///<summary>
		///<code> void GetCapitalTransferBill(string BillNumberId, string BillCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code>
		///
		///</summary>
		public void GetCapitalTransferBill(string BillNumberId, string BillCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The keys BillNumberId and BillCode start with capital letters, unlike the other
			// calls. They must keep this exact case for the server to bind them.
			this.Invoke<IHashObject>("GetCapitalTransferBill", new HashObject(new string[]{ "BillNumberId", "BillCode" }, new object[]{ BillNumberId, BillCode }), onSuccess, null);
		}
		///<summary>
		///<code> void ConfirmCapitalTransfer(string billnumerId, WebServiceSucceedEventHandler<IHashObject> onSuccess) </code>
		///
		///</summary>
		public void ConfirmCapitalTransfer(string billnumerId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The key "billnumerId" is spelled as the server expects. Correcting its spelling on
			// this side alone would stop the argument from binding.
			this.Invoke<IHashObject>("ConfirmCapitalTransfer", new HashObject(new string[]{ "billnumerId" }, new object[]{ billnumerId }), onSuccess, null);
		}
		///<summary>
		///<code> IHashObject ConfirmCapitalTransfer(string billnumerId) </code>
		///
		///</summary>
		public IHashObject ConfirmCapitalTransfer(string billnumerId) {
			return this.Invoke<IHashObject>("ConfirmCapitalTransfer", new HashObject(new string[]{ "billnumerId" }, new object[]{ billnumerId }));
		}
		///<summary>
		///<code> void CheckCapitalBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CheckCapitalBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CheckCapitalBill", new HashObject(new string[]{ "billids" }, new object[]{ billids }), onSuccess, null);
		}
		///<summary>
		///<code> bool CheckCapitalBill(string billids) </code>
		///
		///</summary>
		public bool CheckCapitalBill(string billids) {
			return this.Invoke<bool>("CheckCapitalBill", new HashObject(new string[]{ "billids" }, new object[]{ billids }));
		}
		///<summary>
		///<code> void CheckOnlyHasCostBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CheckOnlyHasCostBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CheckOnlyHasCostBill", new HashObject(new string[]{ "billids" }, new object[]{ billids }), onSuccess, null);
		}
		///<summary>
		///<code> bool CheckOnlyHasCostBill(string billids) </code>
		///
		///</summary>
		public bool CheckOnlyHasCostBill(string billids) {
			return this.Invoke<bool>("CheckOnlyHasCostBill", new HashObject(new string[]{ "billids" }, new object[]{ billids }));
		}
		///<summary>
		///<code> void CheckBillIsBeCalled(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CheckBillIsBeCalled(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CheckBillIsBeCalled", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool CheckBillIsBeCalled(int billtype, string billnumberid) </code>
		///
		///</summary>
		public bool CheckBillIsBeCalled(int billtype, string billnumberid) {
			return this.Invoke<bool>("CheckBillIsBeCalled", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }));
		}
		///<summary>
		///<code> void CheckBillIsCouponUsed(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) </code>
		///
		///</summary>
		public void CheckBillIsCouponUsed(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CheckBillIsCouponUsed", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }), onSuccess, null);
		}
		///<summary>
		///<code> bool CheckBillIsCouponUsed(int billtype, string billnumberid) </code>
		///
		///</summary>
		public bool CheckBillIsCouponUsed(int billtype, string billnumberid) {
			return this.Invoke<bool>("CheckBillIsCouponUsed", new HashObject(new string[]{ "billtype", "billnumberid" }, new object[]{ billtype, billnumberid }));
		}
		#endregion
	}
}
