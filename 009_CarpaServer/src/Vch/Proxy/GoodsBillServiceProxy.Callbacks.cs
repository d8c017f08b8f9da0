// Written for GoodsBillBase (the older bill generation), after the methods of GoodsBillServiceProxy.VchService.cs: the
// forms its calls take there, a callback of (result, error) and the resends of a bill the server asked to confirm.
namespace CarpaServer.vch.Proxy {
	public partial class GoodsBillServiceProxy {
		public void ReturnDefaultKtype(string branchID, bool isLimit, System.Action<Carpa.Collections.IHashObject, System.Exception> onCompleted) {
			InvokeCompleted<Carpa.Collections.IHashObject>("ReturnDefaultKtype", new Carpa.Collections.HashObject(new string[] { "branchID", "isLimit" }, new object[] { branchID, isLimit }), onCompleted);
		}
		public void GetOperationInfos(int vchtype, string branchid, System.Action<System.Collections.IList, System.Exception> onCompleted) {
			InvokeCompleted<System.Collections.IList>("GetOperationInfos", new Carpa.Collections.HashObject(new string[] { "vchtype", "branchid" }, new object[] { vchtype, branchid }), onCompleted);
		}
		public void CommonHelper_GetCommonNames(Carpa.Collections.IHashObject Params, System.Action<System.Collections.IList, System.Exception> onCompleted) {
			InvokeCompleted<System.Collections.IList>("CommonHelper_GetCommonNames", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onCompleted);
		}
		/// <summary>
		/// The server's BillAuditing answers nothing (IfBillAuditing hands the saved bill to review or turns it back
		/// into a draft): once it is done, onSuccess gets the answer of that save, the bill vchcode kept unposted
		/// ("type" ok, "savetag" 0), which the save's result handler reads.
		/// </summary>
		public void BillAuditing(Carpa.Collections.IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			BillAuditing(Bill, ifConfirm, billIndexType, vchcode, oldvchcode, tag, delegate() {
				if (onSuccess != null) onSuccess(new Carpa.Collections.HashObject(new string[] { "type", "savetag", "vchcode" }, new object[] { "ok", "0", vchcode }));
			});
		}
		public void GetCustValuesFromId(string reality, string sn, string filter, Carpa.Collections.IHashObject pageparams, Carpa.Collections.IHashObject codevaluemap, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess, Carpa.Net.WebServiceFailedEventHandler onFailure) {
			base.Invoke<string>("GetCustValuesFromId", new Carpa.Collections.HashObject(new string[] { "reality", "sn", "filter", "pageparams", "codevaluemap" }, new object[] { reality, sn, filter, pageparams, codevaluemap }), onSuccess, onFailure);
		}
		public void CheckChangeGoodscConfirm(Carpa.Collections.IHashObject Bill, Carpa.Collections.IHashObject confirm, int messagetype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("CheckChangeGoodscConfirm", new Carpa.Collections.HashObject(new string[] { "Bill", "confirm", "messagetype" }, new object[] { Bill, confirm, messagetype }), onSuccess, null);
		}
		public void CheckPtypeMininum(Carpa.Collections.IHashObject Bill, Carpa.Collections.IHashObject confirm, int promptType, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("CheckPtypeMininum", new Carpa.Collections.HashObject(new string[] { "Bill", "confirm", "promptType" }, new object[] { Bill, confirm, promptType }), onSuccess, null);
		}
		public void BillConfirm(Carpa.Collections.IHashObject Bill, Carpa.Collections.IHashObject confirm, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("BillConfirm", new Carpa.Collections.HashObject(new string[] { "Bill", "confirm" }, new object[] { Bill, confirm }), onSuccess, null);
		}
		/// <summary>
		/// Sends the call as the forms above do; onCompleted gets the result with a null error, or
		/// the default result with the error of a failed call.
		/// </summary>
		void InvokeCompleted<T>(string methodName, Carpa.Collections.IHashObject parameters, System.Action<T, System.Exception> onCompleted) {
			base.Invoke<T>(methodName, parameters, delegate(T result) {
				if (onCompleted != null) onCompleted(result, null);
			}, delegate(System.Exception ex) {
				if (onCompleted != null) onCompleted(default(T), ex);
			});
		}
	}
}
