/*
 * Client-side proxy whose methods each forward one named operation to a remote page service
 * through the base class's Invoke. Each method builds a Carpa.Collections.HashObject from two
 * parallel arrays: the first holds literal key strings and the second holds the argument values in
 * the same order. It passes that table together with an operation name equal to the method's own
 * name. Most operations come in two overloads. One takes a WebServiceSucceedEventHandler and hands
 * it to Invoke followed by a null. The other returns Invoke's result directly. The methods read
 * and write no fields, so one call never depends on an earlier one through this class.
 */
namespace CarpaServer.vch.Proxy {
	public partial class GoodsBillServiceProxy : Carpa.Net.PageServiceProxy {
		/// <summary>
		/// The service address string goes to the base once per instance. The methods below supply
		/// only an operation name and an argument table, so this literal is the one place the
		/// target service is named in this class.
		/// </summary>
		public GoodsBillServiceProxy() : base("CarpaServer/CarpaServer.vch.GoodsBillService.ajax") {
		}
		/// <summary>
		/// Callback overload: it returns nothing itself, and the list arrives through onSuccess.
		/// The key "vchCode" has a capital C, unlike the "vchcode" keys used by later operations.
		/// Keys are literal strings, so renaming a C# parameter leaves what is sent unchanged,
		/// while editing a literal changes it.
		/// </summary>
		public void LoadPtypeUnique(int vchCode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("LoadPtypeUnique", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }), onSuccess, null);
		}
		/// <summary>
		/// Blocking counterpart of the call above. It builds the same one-entry table and returns
		/// whatever Invoke&lt;IList&gt; produces for it.
		/// </summary>
		public System.Collections.IList LoadPtypeUnique(int vchCode) {
			return base.Invoke<System.Collections.IList>("LoadPtypeUnique", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
		}
		/// <summary>
		/// The caller's table is not unpacked. It is nested whole under the single key "Params", so
		/// the sent table has one entry whose value is itself a table.
		/// </summary>
		public void LoadSelectBill(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("LoadSelectBill", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject LoadSelectBill(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("LoadSelectBill", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// Same nesting of the caller's table under "Params" as LoadSelectBill; only the operation
		/// name differs, so the two can be told apart only by that string.
		/// </summary>
		public void LoadBillFromBtn(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("LoadBillFromBtn", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject LoadBillFromBtn(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("LoadBillFromBtn", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// The two strings become two entries in array order. For typeid "A1" and vchtype "11", the
		/// table holds typeid set to "A1" and vchtype set to "11". The voucher type is a string
		/// here, though GetOperationInfos takes it as an int.
		/// </summary>
		public void QueryBtypeInfo(string typeid, string vchtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryBtypeInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "vchtype" }, new object[] { typeid, vchtype }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryBtypeInfo(string typeid, string vchtype) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryBtypeInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "vchtype" }, new object[] { typeid, vchtype }));
		}
		/// <summary>
		/// Same shape as QueryBtypeInfo, but the first entry is keyed "branchid" instead of
		/// "typeid", so the two operations must not be swapped even though their signatures match.
		/// </summary>
		public void QueryBCtypeInfo(string branchid, string vchtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryBCtypeInfo", new Carpa.Collections.HashObject(new string[] { "branchid", "vchtype" }, new object[] { branchid, vchtype }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryBCtypeInfo(string branchid, string vchtype) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryBCtypeInfo", new Carpa.Collections.HashObject(new string[] { "branchid", "vchtype" }, new object[] { branchid, vchtype }));
		}
		/// <summary>
		/// Here vchcode is a string, while LoadPtypeUnique, GetBillInfoEx and BillIsFromZDT take it
		/// as an int. Each value is boxed into the object array as given, so the type sent follows
		/// the parameter type of the overload used.
		/// </summary>
		public void QueryVipInfo(string vipcardid, string vchcode, string vchtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryVipInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid", "vchcode", "vchtype" }, new object[] { vipcardid, vchcode, vchtype }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryVipInfo(string vipcardid, string vchcode, string vchtype) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryVipInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid", "vchcode", "vchtype" }, new object[] { vipcardid, vchcode, vchtype }));
		}
		/// <summary>
		/// The result type is decimal, so the callback handler is generic over decimal and the
		/// blocking form returns the value directly rather than inside a table.
		/// </summary>
		public void QueryVipBalanceTotal(string vipcardid, Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
			base.Invoke<decimal>("QueryVipBalanceTotal", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }), onSuccess, null);
		}
		public decimal QueryVipBalanceTotal(string vipcardid) {
			return base.Invoke<decimal>("QueryVipBalanceTotal", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
		}
		/// <summary>
		/// The whole bill table is nested under the key "Bill"; the reply comes back as a table
		/// rather than a flag.
		/// </summary>
		public void SaveBill(Carpa.Collections.IHashObject Bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[] { "Bill" }, new object[] { Bill }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject SaveBill(Carpa.Collections.IHashObject Bill) {
			return base.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[] { "Bill" }, new object[] { Bill }));
		}
		/// <summary>
		/// This is the only operation here that uses the non-generic Invoke and a non-generic
		/// handler, so no result value is produced. Six entries are sent. For example, with
		/// ifConfirm true and tag 0, the table holds Bill, ifConfirm true, billIndexType, vchcode,
		/// oldvchcode and tag 0, in that order.
		/// </summary>
		public void BillAuditing(Carpa.Collections.IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("BillAuditing", new Carpa.Collections.HashObject(new string[] { "Bill", "ifConfirm", "billIndexType", "vchcode", "oldvchcode", "tag" }, new object[] { Bill, ifConfirm, billIndexType, vchcode, oldvchcode, tag }), onSuccess, null);
		}
		/// <summary>
		/// The blocking form is void, since the non-generic Invoke yields nothing to return. A
		/// caller learns only that the call came back, not any outcome value.
		/// </summary>
		public void BillAuditing(Carpa.Collections.IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag) {
			base.Invoke("BillAuditing", new Carpa.Collections.HashObject(new string[] { "Bill", "ifConfirm", "billIndexType", "vchcode", "oldvchcode", "tag" }, new object[] { Bill, ifConfirm, billIndexType, vchcode, oldvchcode, tag }));
		}
		/// <summary>
		/// Follows the same "Params" nesting; the reply is a table.
		/// </summary>
		public void QueryBtypeYSYFTotal(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryBtypeYSYFTotal", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryBtypeYSYFTotal(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryBtypeYSYFTotal", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// The QueryGridBaseInfo variants all send the caller's table under "Params". They differ
		/// by operation name, by result type, and for GetPrice and the batch stock query by one
		/// extra top-level entry.
		/// </summary>
		public void QueryGridBaseInfo(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("QueryGridBaseInfo", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public System.Collections.IList QueryGridBaseInfo(Carpa.Collections.IHashObject Params) {
			return base.Invoke<System.Collections.IList>("QueryGridBaseInfo", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// List result, like the plain grid query; only the operation name differs.
		/// </summary>
		public void QueryGridBaseInfo_EntryCode(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("QueryGridBaseInfo_EntryCode", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public System.Collections.IList QueryGridBaseInfo_EntryCode(Carpa.Collections.IHashObject Params) {
			return base.Invoke<System.Collections.IList>("QueryGridBaseInfo_EntryCode", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// List result again; the operation name alone selects this variant.
		/// </summary>
		public void QueryGridBaseInfo_Import(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("QueryGridBaseInfo_Import", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public System.Collections.IList QueryGridBaseInfo_Import(Carpa.Collections.IHashObject Params) {
			return base.Invoke<System.Collections.IList>("QueryGridBaseInfo_Import", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// dbUnit is sent as a second top-level key beside "Params" rather than added into the
		/// caller's table, so the caller's table is left unchanged by this method.
		/// </summary>
		public void QueryGridBaseInfo_GetPrice(Carpa.Collections.IHashObject Params, bool dbUnit, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryGridBaseInfo_GetPrice", new Carpa.Collections.HashObject(new string[] { "Params", "dbUnit" }, new object[] { Params, dbUnit }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryGridBaseInfo_GetPrice(Carpa.Collections.IHashObject Params, bool dbUnit) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryGridBaseInfo_GetPrice", new Carpa.Collections.HashObject(new string[] { "Params", "dbUnit" }, new object[] { Params, dbUnit }));
		}
		/// <summary>
		/// Returns a list, whereas the batch variant below returns a table.
		/// </summary>
		public void QueryGridBaseInfo_GetStockQty_KP(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("QueryGridBaseInfo_GetStockQty_KP", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public System.Collections.IList QueryGridBaseInfo_GetStockQty_KP(Carpa.Collections.IHashObject Params) {
			return base.Invoke<System.Collections.IList>("QueryGridBaseInfo_GetStockQty_KP", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// The product list travels as its own "ptypelist" entry next to "Params". The proxy passes
		/// the list object as given and does not inspect or split it, so an empty or null list
		/// reaches Invoke unchanged.
		/// </summary>
		public void QueryGridBaseInfo_GetStockQty_KP_Batch(Carpa.Collections.IHashObject Params, System.Collections.IList ptypelist, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryGridBaseInfo_GetStockQty_KP_Batch", new Carpa.Collections.HashObject(new string[] { "Params", "ptypelist" }, new object[] { Params, ptypelist }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryGridBaseInfo_GetStockQty_KP_Batch(Carpa.Collections.IHashObject Params, System.Collections.IList ptypelist) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryGridBaseInfo_GetStockQty_KP_Batch", new Carpa.Collections.HashObject(new string[] { "Params", "ptypelist" }, new object[] { Params, ptypelist }));
		}
		/// <summary>
		/// Plain "Params" nesting with a table reply.
		/// </summary>
		public void QueryBaseInfo_GetDtypeFromEtype(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("QueryBaseInfo_GetDtypeFromEtype", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject QueryBaseInfo_GetDtypeFromEtype(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("QueryBaseInfo_GetDtypeFromEtype", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// Plain "Params" nesting with a table reply.
		/// </summary>
		public void GetBillPrintBarcode(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("GetBillPrintBarcode", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetBillPrintBarcode(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("GetBillPrintBarcode", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// The result is an int. The callback form delivers it through a handler typed on int, and
		/// the blocking form returns it unboxed by the generic Invoke.
		/// </summary>
		public void GetPtypeuniqueset(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("GetPtypeuniqueset", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
		}
		public int GetPtypeuniqueset(string ptypeid) {
			return base.Invoke<int>("GetPtypeuniqueset", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
		}
		/// <summary>
		/// Plain "Params" nesting with a table reply.
		/// </summary>
		public void GetVchNumber(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("GetVchNumber", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetVchNumber(Carpa.Collections.IHashObject Params) {
			return base.Invoke<Carpa.Collections.IHashObject>("GetVchNumber", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
		}
		/// <summary>
		/// The key is spelled "vchType" with a capital T, matching CheckUniqueHasOut but not
		/// QueryBtypeInfo's "vchtype".
		/// </summary>
		public void CheckIsUniqueSetting(string vchType, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("CheckIsUniqueSetting", new Carpa.Collections.HashObject(new string[] { "vchType" }, new object[] { vchType }), onSuccess, null);
		}
		public bool CheckIsUniqueSetting(string vchType) {
			return base.Invoke<bool>("CheckIsUniqueSetting", new Carpa.Collections.HashObject(new string[] { "vchType" }, new object[] { vchType }));
		}
		/// <summary>
		/// Ten entries are paired by position, so the key array and the value array must keep the
		/// same order and length. A value inserted in one array without its key shifts every later
		/// pair. colorid and sizeid go as ints, message as a table, and the rest as strings.
		/// </summary>
		public void CheckUniqueHasOut(string vchcode, string vchType, string branchid, string branchid2, string btypeid, string ptypeid, int colorid, int sizeid, string uniqueCode, Carpa.Collections.IHashObject message, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("CheckUniqueHasOut", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchType", "branchid", "branchid2", "btypeid", "ptypeid", "colorid", "sizeid", "uniqueCode", "message" }, new object[] { vchcode, vchType, branchid, branchid2, btypeid, ptypeid, colorid, sizeid, uniqueCode, message }), onSuccess, null);
		}
		/// <summary>
		/// Blocking form with the same ten positional pairs; it returns the bool produced by
		/// Invoke&lt;bool&gt;.
		/// </summary>
		public bool CheckUniqueHasOut(string vchcode, string vchType, string branchid, string branchid2, string btypeid, string ptypeid, int colorid, int sizeid, string uniqueCode, Carpa.Collections.IHashObject message) {
			return base.Invoke<bool>("CheckUniqueHasOut", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchType", "branchid", "branchid2", "btypeid", "ptypeid", "colorid", "sizeid", "uniqueCode", "message" }, new object[] { vchcode, vchType, branchid, branchid2, btypeid, ptypeid, colorid, sizeid, uniqueCode, message }));
		}
		/// <summary>
		/// Callback-only: this class offers no blocking overload for this operation, so a caller
		/// must supply a handler to receive the bool.
		/// </summary>
		public void CheckBillHasUnique(string vchcode, string uniqueCode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("CheckBillHasUnique", new Carpa.Collections.HashObject(new string[] { "vchcode", "uniqueCode" }, new object[] { vchcode, uniqueCode }), onSuccess, null);
		}
		/// <summary>
		/// The operation takes no arguments, so an empty HashObject built with the parameterless
		/// constructor is sent.
		/// </summary>
		public void GetPrintSequenceNo(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("GetPrintSequenceNo", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		/// <summary>
		/// Blocking form sending the same empty table.
		/// </summary>
		public Carpa.Collections.IHashObject GetPrintSequenceNo() {
			return base.Invoke<Carpa.Collections.IHashObject>("GetPrintSequenceNo", new Carpa.Collections.HashObject());
		}
		/// <summary>
		/// Callback-only. The caller's table is nested under the key "ho", a name used by no other
		/// operation here.
		/// </summary>
		public void AddPrintNo(Carpa.Collections.IHashObject ho, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("AddPrintNo", new Carpa.Collections.HashObject(new string[] { "ho" }, new object[] { ho }), onSuccess, null);
		}
		/// <summary>
		/// The voucher type is an int here, unlike the string vchtype keys elsewhere, so the boxed
		/// value sent is an integer.
		/// </summary>
		public void GetOperationInfos(int vchtype, string branchid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("GetOperationInfos", new Carpa.Collections.HashObject(new string[] { "vchtype", "branchid" }, new object[] { vchtype, branchid }), onSuccess, null);
		}
		public System.Collections.IList GetOperationInfos(int vchtype, string branchid) {
			return base.Invoke<System.Collections.IList>("GetOperationInfos", new Carpa.Collections.HashObject(new string[] { "vchtype", "branchid" }, new object[] { vchtype, branchid }));
		}
		/// <summary>
		/// A single string entry keyed "packid"; the result is a list.
		/// </summary>
		public void GetPackDetailByPackID(string packid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("GetPackDetailByPackID", new Carpa.Collections.HashObject(new string[] { "packid" }, new object[] { packid }), onSuccess, null);
		}
		public System.Collections.IList GetPackDetailByPackID(string packid) {
			return base.Invoke<System.Collections.IList>("GetPackDetailByPackID", new Carpa.Collections.HashObject(new string[] { "packid" }, new object[] { packid }));
		}
		/// <summary>
		/// Empty argument table, as with GetPrintSequenceNo; the result is a bool.
		/// </summary>
		public void GetBackFlag(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("GetBackFlag", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		public bool GetBackFlag() {
			return base.Invoke<bool>("GetBackFlag", new Carpa.Collections.HashObject());
		}
		/// <summary>
		/// Callback-only, with a string result. CheckPrintNum and UpdatePrintNum send an identical
		/// "Bill" table, and only the operation name tells them apart.
		/// </summary>
		public void CheckPrintNum(Carpa.Collections.IHashObject Bill, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("CheckPrintNum", new Carpa.Collections.HashObject(new string[] { "Bill" }, new object[] { Bill }), onSuccess, null);
		}
		/// <summary>
		/// Callback-only counterpart sharing the "Bill" key and string result with CheckPrintNum.
		/// </summary>
		public void UpdatePrintNum(Carpa.Collections.IHashObject Bill, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("UpdatePrintNum", new Carpa.Collections.HashObject(new string[] { "Bill" }, new object[] { Bill }), onSuccess, null);
		}
		/// <summary>
		/// The key is the singular "Param", not the "Params" used by every other table-taking
		/// operation here, so reusing another method's key would send a different entry name.
		/// </summary>
		public void RefreshPrice(Carpa.Collections.IHashObject Param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("RefreshPrice", new Carpa.Collections.HashObject(new string[] { "Param" }, new object[] { Param }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject RefreshPrice(Carpa.Collections.IHashObject Param) {
			return base.Invoke<Carpa.Collections.IHashObject>("RefreshPrice", new Carpa.Collections.HashObject(new string[] { "Param" }, new object[] { Param }));
		}
		/// <summary>
		/// Callback-only; one string entry, with a table reply.
		/// </summary>
		public void GetPtype(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("GetPtype", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
		}
		/// <summary>
		/// Callback-only. The key is "branchID" with uppercase ID, unlike the lowercase "branchid"
		/// in QueryBCtypeInfo and GetOperationInfos.
		/// </summary>
		public void ReturnDefaultKtype(string branchID, bool isLimit, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("ReturnDefaultKtype", new Carpa.Collections.HashObject(new string[] { "branchID", "isLimit" }, new object[] { branchID, isLimit }), onSuccess, null);
		}
		/// <summary>
		/// Callback-only; an int vchcode and a bool isOrder are sent, and a list is returned.
		/// </summary>
		public void GetBillInfoEx(int vchcode, bool isOrder, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("GetBillInfoEx", new Carpa.Collections.HashObject(new string[] { "vchcode", "isOrder" }, new object[] { vchcode, isOrder }), onSuccess, null);
		}
		/// <summary>
		/// An int vchcode is sent, and the result is a bool.
		/// </summary>
		public void BillIsFromZDT(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("BillIsFromZDT", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess, null);
		}
		public bool BillIsFromZDT(int vchcode) {
			return base.Invoke<bool>("BillIsFromZDT", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}
		/// <summary>
		/// Three lists go as three separate entries. The proxy does not compare their lengths or
		/// contents; it passes the list objects as given.
		/// </summary>
		public void QueryBarCode(System.Collections.IList ptypeidlist, System.Collections.IList coloridlist, System.Collections.IList sizeidlist, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("QueryBarCode", new Carpa.Collections.HashObject(new string[] { "ptypeidlist", "coloridlist", "sizeidlist" }, new object[] { ptypeidlist, coloridlist, sizeidlist }), onSuccess, null);
		}
		/// <summary>
		/// Blocking form sending the same three list entries and returning the list from
		/// Invoke&lt;IList&gt;.
		/// </summary>
		public System.Collections.IList QueryBarCode(System.Collections.IList ptypeidlist, System.Collections.IList coloridlist, System.Collections.IList sizeidlist) {
			return base.Invoke<System.Collections.IList>("QueryBarCode", new Carpa.Collections.HashObject(new string[] { "ptypeidlist", "coloridlist", "sizeidlist" }, new object[] { ptypeidlist, coloridlist, sizeidlist }));
		}
	}
}
