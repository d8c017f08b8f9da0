/*
 * Calls remote sale-bill operations from the client. Each method packs its arguments into a
 * HashObject, keyed by the parameter names the remote method expects, and passes it, with the
 * remote method's name as a string, to the Invoke helper inherited from GoodsBillServiceProxy.
 * Most operations come in two forms: one takes a WebServiceSucceedEventHandler, returns nothing
 * and passes the handler on to Invoke; the other returns the typed result of Invoke<T> directly.
 * The methods keep no fields of their own, so they need no call order; the only shared setting is
 * the path given to the base constructor.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Adds the sale-form operations to those of GoodsBillServiceProxy, and its public methods are
    /// what meet ISaleFormService, so changing a signature here can break that interface's
    /// contract.
    /// </summary>
    public class SaleBillServiceProxy : GoodsBillServiceProxy, ISaleFormService
    {
        /// <summary>
        /// This path string goes only to the base constructor; no method below repeats it, and each
        /// names just the remote method it calls.
        /// </summary>
        public SaleBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SaleBillService.ajax") { }

		/// <summary>
		/// The keys array and the values array are paired by position, so "billtype" is sent with
		/// the billtype argument; a new parameter must go into both arrays at the same index, or
		/// every later value is sent under the wrong key.
		/// </summary>
		public void QueryBillColumnDIYConfig(Int32 billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("QueryBillColumnDIYConfig", new HashObject(new string[]{"billtype"}, new object[]{billtype}), onSuccess);
		}

		/// <summary>
		/// All nine values are strings, so swapping two entries in one array still compiles but
		/// sends data under the wrong keys; the non-generic Invoke and untyped handler are used
		/// because no result value is read.
		/// </summary>
		public void writeOpLog(string efullname, string billnumberid, string clientdate, string serverdate, string billguid, string changedate, string billcode, string billtype, string nflag, WebServiceSucceedEventHandler onSuccess) {
			Invoke("writeOpLog", new HashObject(new string[]{"efullname", "billnumberid", "clientdate", "serverdate", "billguid", "changedate", "billcode", "billtype", "nflag"}, new object[]{efullname, billnumberid, clientdate, serverdate, billguid, changedate, billcode, billtype, nflag}), onSuccess);
		}

		public void GetVipCardInfo(Int32 VipCardId, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetVipCardInfo", new HashObject(new string[]{"VipCardId", "stypeid"}, new object[]{VipCardId, stypeid}), onSuccess);
		}

		/// <summary>
		/// Builds the same request as the handler overload above, but separately, so a key or
		/// method name changed in one overload must be changed in the other too.
		/// </summary>
		public IHashObject GetVipCardInfo(Int32 VipCardId, string stypeid) {
			return Invoke<IHashObject>("GetVipCardInfo", new HashObject(new string[]{"VipCardId", "stypeid"}, new object[]{VipCardId, stypeid}));
		}

		public void GetCouponInfo(Int32 billtype, string billguid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetCouponInfo", new HashObject(new string[]{"billtype", "billguid"}, new object[]{billtype, billguid}), onSuccess);
		}

		public IHashObject GetCouponInfo(Int32 billtype, string billguid) {
			return Invoke<IHashObject>("GetCouponInfo", new HashObject(new string[]{"billtype", "billguid"}, new object[]{billtype, billguid}));
		}

		/// <summary>
		/// Here billnumberid is an Int32, while UploadPreOrder, DiyOrderBill and GetGridDetails
		/// send a string under a similar key; the remote side reads the key's text, written exactly
		/// as it stands including case, and takes the value in whatever type it was given.
		/// </summary>
		public void isERPBill(Int32 billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			Invoke<Boolean>("isERPBill", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess);
		}

		/// <summary>
		/// With no parameters an empty HashObject is still passed rather than null, as
		/// getLoadedData does too, so Invoke always receives an argument object.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<Boolean> onSuccess) {
			Invoke<Boolean>("IfValidateAccount", new HashObject(), onSuccess);
		}

		public Boolean IfValidateAccount() {
			return Invoke<Boolean>("IfValidateAccount", new HashObject());
		}

		/// <summary>
		/// queryParams is itself an IHashObject and travels as one value nested inside the outer
		/// HashObject, next to the inputSerials string.
		/// </summary>
		public void GetRealSerList(IHashObject queryParams, string inputSerials, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetRealSerList", new HashObject(new string[]{"queryParams", "inputSerials"}, new object[]{queryParams, inputSerials}), onSuccess);
		}

		public IList GetRealSerList(IHashObject queryParams, string inputSerials) {
			return Invoke<IList>("GetRealSerList", new HashObject(new string[]{"queryParams", "inputSerials"}, new object[]{queryParams, inputSerials}));
		}

		/// <summary>
		/// Only the handler form exists for getConInfo, so callers cannot get its result as a
		/// return value.
		/// </summary>
		public void getConInfo(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("getConInfo", new HashObject(new string[]{"btypeid"}, new object[]{btypeid}), onSuccess);
		}

		/// <summary>
		/// The key is "BillNumberId" with this exact case, unlike the "billnumberid" keys
		/// elsewhere; each key must match its own remote method's parameter.
		/// </summary>
		public void UploadPreOrder(string BillNumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("UploadPreOrder", new HashObject(new string[]{"BillNumberId"}, new object[]{BillNumberId}), onSuccess);
		}

		public IHashObject UploadPreOrder(string BillNumberId) {
			return Invoke<IHashObject>("UploadPreOrder", new HashObject(new string[]{"BillNumberId"}, new object[]{BillNumberId}));
		}

		public void GetYSYFTotal(string btypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetYSYFTotal", new HashObject(new string[]{"btypeid", "stypeid"}, new object[]{btypeid, stypeid}), onSuccess);
		}

		public IHashObject GetYSYFTotal(string btypeid, string stypeid) {
			return Invoke<IHashObject>("GetYSYFTotal", new HashObject(new string[]{"btypeid", "stypeid"}, new object[]{btypeid, stypeid}));
		}

		/// <summary>
		/// The Int32 result is passed through as returned; what each value means is settled by the
		/// remote method, not here.
		/// </summary>
		public void JudgeCredit(string btypeid, string stypeid, WebServiceSucceedEventHandler<Int32> onSuccess) {
			Invoke<Int32>("JudgeCredit", new HashObject(new string[]{"btypeid", "stypeid"}, new object[]{btypeid, stypeid}), onSuccess);
		}

		public Int32 JudgeCredit(string btypeid, string stypeid) {
			return Invoke<Int32>("JudgeCredit", new HashObject(new string[]{"btypeid", "stypeid"}, new object[]{btypeid, stypeid}));
		}

		/// <summary>
		/// orderids is one string rather than a list; its contents are passed untouched, so any
		/// splitting happens remotely.
		/// </summary>
		public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[]{"orderids"}, new object[]{orderids}), onSuccess);
		}

		public IList GetOrderBillExistsId(string orderids) {
			return Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[]{"orderids"}, new object[]{orderids}));
		}

		/// <summary>
		/// The "contrlName" key is sent as written, next to a string typeid and an Int32 billtype,
		/// in that order in both arrays.
		/// </summary>
		public void GetKtypeInfo(string typeid, Int32 billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[]{"typeid", "billtype", "contrlName"}, new object[]{typeid, billtype, contrlName}), onSuccess);
		}

		public void GetBtypeInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess);
		}

		public void ValidEtypeIsDelete(string etypeid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			Invoke<Boolean>("ValidEtypeIsDelete", new HashObject(new string[]{"etypeid"}, new object[]{etypeid}), onSuccess);
		}

		public Boolean ValidEtypeIsDelete(string etypeid) {
			return Invoke<Boolean>("ValidEtypeIsDelete", new HashObject(new string[]{"etypeid"}, new object[]{etypeid}));
		}

		/// <summary>
		/// Takes an untyped handler and sends no arguments, so nothing about the result is typed on
		/// this side.
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
			Invoke("getLoadedData", new HashObject(), onSuccess);
		}

		public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<String> onSuccess) {
			Invoke<String>("GetBaseFullName", new HashObject(new string[]{"dbName", "etypeid"}, new object[]{dbName, etypeid}), onSuccess);
		}

		public String GetBaseFullName(string dbName, string etypeid) {
			return Invoke<String>("GetBaseFullName", new HashObject(new string[]{"dbName", "etypeid"}, new object[]{dbName, etypeid}));
		}

		public void DiyOrderBill(string billnumberid, string userid, string stypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("DiyOrderBill", new HashObject(new string[]{"billnumberid", "userid", "stypeid"}, new object[]{billnumberid, userid, stypeid}), onSuccess);
		}

		public IList DiyOrderBill(string billnumberid, string userid, string stypeid) {
			return Invoke<IList>("DiyOrderBill", new HashObject(new string[]{"billnumberid", "userid", "stypeid"}, new object[]{billnumberid, userid, stypeid}));
		}

		/// <summary>
		/// The whole list is sent as the single value of the "data" key; only the handler form
		/// exists.
		/// </summary>
		public void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("LoadOrderBill", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}
		
		public void SaleLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess);
		}

		public IHashObject SaleLoadOrderReGetBillCode(IHashObject bill) {
			return Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new string[]{"bill"}, new object[]{bill}));
		}

		public void ExistsGoodsStocksPtype(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<Int32> onSuccess) {
			Invoke<Int32>("ExistsGoodsStocksPtype", new HashObject(new string[]{"ptypeid", "ktypeid"}, new object[]{ptypeid, ktypeid}), onSuccess);
		}

		public Int32 ExistsGoodsStocksPtype(string ptypeid, string ktypeid) {
			return Invoke<Int32>("ExistsGoodsStocksPtype", new HashObject(new string[]{"ptypeid", "ktypeid"}, new object[]{ptypeid, ktypeid}));
		}

		/// <summary>
		/// Seven values in a fixed order: total goes as a Decimal while strqty goes as a string,
		/// and billDetails is a list nested as one value; the synchronous overload below must keep
		/// the same order.
		/// </summary>
		public void QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, Decimal total, IList billDetails, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("QueryBillInfo", new HashObject(new string[]{"stypeid", "ptypeid", "strqty", "btypeid", "ktypeid", "total", "billDetails"}, new object[]{stypeid, ptypeid, strqty, btypeid, ktypeid, total, billDetails}), onSuccess);
		}

		public IHashObject QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, Decimal total, IList billDetails) {
			return Invoke<IHashObject>("QueryBillInfo", new HashObject(new string[]{"stypeid", "ptypeid", "strqty", "btypeid", "ktypeid", "total", "billDetails"}, new object[]{stypeid, ptypeid, strqty, btypeid, ktypeid, total, billDetails}));
		}

		public void GetBtypeInfoObj(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetBtypeInfoObj", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess);
		}

		/// <summary>
		/// The Int32 cid is boxed into the object array like the other numeric arguments.
		/// </summary>
		public void CheckIsSysCID(Int32 cid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("CheckIsSysCID", new HashObject(new string[]{"cid"}, new object[]{cid}), onSuccess);
		}

		public IHashObject CheckIsSysCID(Int32 cid) {
			return Invoke<IHashObject>("CheckIsSysCID", new HashObject(new string[]{"cid"}, new object[]{cid}));
		}

		/// <summary>
		/// The cost price comes back as a String, not a number, so any parsing is left to the
		/// caller.
		/// </summary>
		public void GetPtypeCostPrice(IHashObject param, WebServiceSucceedEventHandler<String> onSuccess) {
			Invoke<String>("GetPtypeCostPrice", new HashObject(new string[]{"param"}, new object[]{param}), onSuccess);
		}

		public String GetPtypeCostPrice(IHashObject param) {
			return Invoke<String>("GetPtypeCostPrice", new HashObject(new string[]{"param"}, new object[]{param}));
		}

		/// <summary>
		/// Here the result is typed as Decimal, unlike GetPtypeCostPrice, which returns a String
		/// for a similar kind of value.
		/// </summary>
		public void GetBtypeArAp(IHashObject param, WebServiceSucceedEventHandler<Decimal> onSuccess) {
			Invoke<Decimal>("GetBtypeArAp", new HashObject(new string[]{"param"}, new object[]{param}), onSuccess);
		}

		public Decimal GetBtypeArAp(IHashObject param) {
			return Invoke<Decimal>("GetBtypeArAp", new HashObject(new string[]{"param"}, new object[]{param}));
		}
		
		/// <summary>
		/// The method name string is sent as written, so it must match the remote method's name
		/// character for character.
		/// </summary>
		public void GetSallBillCostPriceList(IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetSallBillCostPriceList", new HashObject(new string[]{"details"}, new object[]{details}), onSuccess);
		}

		public IList GetSallBillCostPriceList(IList details){
			return Invoke<IList>("GetSallBillCostPriceList", new HashObject(new string[]{"details"}, new object[]{details}));
		}

		public void SaveBeforePromoteData(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}

		public IList SaveBeforePromoteData(IHashObject data) {
			return Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[]{"data"}, new object[]{data}));
		}

		/// <summary>
		/// The "PormoteBillNumberid" key is sent as written and must match the remote parameter
		/// name exactly; SaveBeforePromoteData, this method and DeleteBeforePromoteData each take
		/// their own arguments, none shared through this class.
		/// </summary>
		public void LoadBeforePromoteData(Int32 PormoteBillNumberid, string dealBtypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[]{"PormoteBillNumberid", "dealBtypeid"}, new object[]{PormoteBillNumberid, dealBtypeid}), onSuccess);
		}

		public IHashObject LoadBeforePromoteData(Int32 PormoteBillNumberid, string dealBtypeid) {
			return Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[]{"PormoteBillNumberid", "dealBtypeid"}, new object[]{PormoteBillNumberid, dealBtypeid}));
		}

		/// <summary>
		/// Only the handler form exists; the Boolean result reaches the caller just through
		/// onSuccess.
		/// </summary>
		public void DeleteBeforePromoteData(Int32 PormoteBillNumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			Invoke<Boolean>("DeleteBeforePromoteData", new HashObject(new string[]{"PormoteBillNumberid"}, new object[]{PormoteBillNumberid}), onSuccess);
		}

		public void GetPromoPtypeQty(string promoid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[]{"promoid"}, new object[]{promoid}), onSuccess);
		}

		public IHashObject GetPromoPtypeQty(string promoid) {
			return Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[]{"promoid"}, new object[]{promoid}));
		}

		public void GetPromoQty(string promoid, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetPromoQty", new HashObject(new string[]{"promoid"}, new object[]{promoid}), onSuccess);
		}

		public IList GetPromoQty(string promoid) {
			return Invoke<IList>("GetPromoQty", new HashObject(new string[]{"promoid"}, new object[]{promoid}));
		}

		/// <summary>
		/// The key is "dealBtypeID", while LoadBeforePromoteData sends "dealBtypeid"; each method
		/// keeps its own remote spelling, so neither should be changed to match the other.
		/// </summary>
		public void GetCustomerCodeByBtype(string ptypeid, string dealBtypeID, WebServiceSucceedEventHandler<String> onSuccess) {
			Invoke<String>("GetCustomerCodeByBtype", new HashObject(new string[]{"ptypeid", "dealBtypeID"}, new object[]{ptypeid, dealBtypeID}), onSuccess);
		}

		public String GetCustomerCodeByBtype(string ptypeid, string dealBtypeID) {
			return Invoke<String>("GetCustomerCodeByBtype", new HashObject(new string[]{"ptypeid", "dealBtypeID"}, new object[]{ptypeid, dealBtypeID}));
		}


		/// <summary>
		/// The whole data object is sent as one value under "data", and no result is read, so the
		/// untyped handler is used.
		/// </summary>
		public void autoSaveSaleBill(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			Invoke("autoSaveSaleBill", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}

		/// <summary>
		/// delSaveAutoDraft, GetMultAtypeAutoBill and getAutoSaveDraftBillDetails pick their target
		/// by a billguid string alone.
		/// </summary>
		public void delSaveAutoDraft(string billguid, WebServiceSucceedEventHandler onSuccess) {
			Invoke("delSaveAutoDraft", new HashObject(new string[]{"billguid"}, new object[]{billguid}), onSuccess);
		}

		public void GetMultAtypeAutoBill(string billguid, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GetMultAtypeAutoBill", new HashObject(new string[]{"billguid"}, new object[]{billguid}), onSuccess);
		}

		/// <summary>
		/// billtype goes here as a string, while QueryBillColumnDIYConfig and GetCouponInfo send it
		/// as an Int32; the type sent must be one the remote method accepts.
		/// </summary>
		public void getAutoSaveDraftBillDetails(string billguid, string billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("getAutoSaveDraftBillDetails", new HashObject(new string[]{"billguid", "billtype"}, new object[]{billguid, billtype}), onSuccess);
		}

		public IList getAutoSaveDraftBillDetails(string billguid, string billtype) {
			return Invoke<IList>("getAutoSaveDraftBillDetails", new HashObject(new string[]{"billguid", "billtype"}, new object[]{billguid, billtype}));
		}

		/// <summary>
		/// The bill's grid rows by billnumberid (the server's SaleBillService.GetGridDetails).
		/// </summary>
		public void GetGridDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Only the handler form exists, and the key is "billnumberid" with a string value.
			Invoke<IList>("GetGridDetails", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess);
		}

		/// <summary>
		/// The lines of the configuration (DIY) order billnumberid, as the sale bill loads the
		/// order chosen in SelectDiyOrderBill.
		/// </summary>
		public void SelectDiyOrderBill(int billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// billnumberid is an int here, while DiyOrderBill sends the same key as a string.
			Invoke<IList>("SelectDiyOrderBill", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess);
		}

		/// <summary>
		/// The lines of the old lend bill billnumberid that the sale bill loads to receive it.
		/// </summary>
		public void LoadOldLendByQLoadReceive(int billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Like SelectDiyOrderBill, it sends one int under "billnumberid" and has only the
			// handler form.
			Invoke<IList>("LoadOldLendByQLoadReceive", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess);
		}
    }
}
