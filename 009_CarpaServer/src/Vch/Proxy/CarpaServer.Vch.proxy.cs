/*
 * Declares two Vch service proxies, each bound to an .ajax endpoint path passed to its base
 * constructor. CombinationSaleBillServiceProxy builds on the goods-bill proxy and adds many remote
 * methods. Each method packs its arguments into a HashObject keyed by parameter name and passes
 * the server method name and that HashObject to the inherited Invoke. The callback forms also pass
 * the handler and a null fourth argument. Most methods pair a callback form with a returning form
 * that sends an identical request, while several have only one form.
 * LanvatoCreditPromptServiceProxy adds nothing to PageServiceProxy.
 */
namespace CarpaServer.Vch.Proxy {
	using System.Collections;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Besides its methods, this class adds only the endpoint path handed to GoodsBillServiceProxy,
	/// and every call below goes through the base's Invoke.
	/// </summary>
	public class CombinationSaleBillServiceProxy: GoodsBillServiceProxy {
		public CombinationSaleBillServiceProxy(): base("CarpaServer/CarpaServer.Vch.CombinationSaleBillService.ajax") {
		} // end constructor
		/// <summary>
		/// Takes no arguments, so a new empty HashObject is sent as the argument set. The two
		/// overloads differ only in whether the bool comes back through onSuccess or as the return
		/// value.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		} // end method IfValidateAccount
		public bool IfValidateAccount() {
			return base.Invoke<bool>("IfValidateAccount", new HashObject());
		} // end method IfValidateAccount
		/// <summary>
		/// The keys and values are paired by position in the two arrays. Reordering one array
		/// without the other would send each value under the wrong name.
		/// </summary>
		public void GetRealSerList(IHashObject queryParams, string inputSerials, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetRealSerList", new HashObject(new string[]{ "queryParams","inputSerials" }, new object[]{ queryParams,inputSerials }), onSuccess, null);
		} // end method GetRealSerList
		public IList GetRealSerList(IHashObject queryParams, string inputSerials) {
			return base.Invoke<IList>("GetRealSerList", new HashObject(new string[]{ "queryParams","inputSerials" }, new object[]{ queryParams,inputSerials }));
		} // end method GetRealSerList
		/// <summary>
		/// There is only a callback form for getConInfo, so this class offers no way to get its
		/// IHashObject as a return value.
		/// </summary>
		public void getConInfo(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("getConInfo", new HashObject(new string[]{ "btypeid" }, new object[]{ btypeid }), onSuccess, null);
		} // end method getConInfo
		/// <summary>
		/// Both ids travel as strings under their own keys. The returning overload below sends the
		/// same request and hands back the IHashObject directly.
		/// </summary>
		public void GetYSYFTotal(string btypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetYSYFTotal", new HashObject(new string[]{ "btypeid","stypeid" }, new object[]{ btypeid,stypeid }), onSuccess, null);
		} // end method GetYSYFTotal
		public IHashObject GetYSYFTotal(string btypeid, string stypeid) {
			return base.Invoke<IHashObject>("GetYSYFTotal", new HashObject(new string[]{ "btypeid","stypeid" }, new object[]{ btypeid,stypeid }));
		} // end method GetYSYFTotal
		/// <summary>
		/// The int result reaches the caller either through onSuccess or as the next overload's
		/// return value. Its meaning is set by the server method, not by this proxy.
		/// </summary>
		public void JudgeCredit(string btypeid, string stypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("JudgeCredit", new HashObject(new string[]{ "btypeid","stypeid" }, new object[]{ btypeid,stypeid }), onSuccess, null);
		} // end method JudgeCredit
		public int JudgeCredit(string btypeid, string stypeid) {
			return base.Invoke<int>("JudgeCredit", new HashObject(new string[]{ "btypeid","stypeid" }, new object[]{ btypeid,stypeid }));
		} // end method JudgeCredit
		/// <summary>
		/// orderids is sent as a single string value without splitting or checking. The result
		/// comes back as an untyped IList.
		/// </summary>
		public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[]{ "orderids" }, new object[]{ orderids }), onSuccess, null);
		} // end method GetOrderBillExistsId
		public IList GetOrderBillExistsId(string orderids) {
			return base.Invoke<IList>("GetOrderBillExistsId", new HashObject(new string[]{ "orderids" }, new object[]{ orderids }));
		} // end method GetOrderBillExistsId
		/// <summary>
		/// billtype is an int, so it is boxed into the object array alongside the two strings. The
		/// three keys must stay in the same order as the three values.
		/// </summary>
		public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[]{ "typeid","billtype","contrlName" }, new object[]{ typeid,billtype,contrlName }), onSuccess, null);
		} // end method GetKtypeInfo
		/// <summary>
		/// This lookup is callback-only and keyed by "typeid". GetBtypeInfoObj further down sends
		/// the same key to a different server method name.
		/// </summary>
		public void GetBtypeInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[]{ "typeid" }, new object[]{ typeid }), onSuccess, null);
		} // end method GetBtypeInfo
		public void ValidEtypeIsDelete(string etypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("ValidEtypeIsDelete", new HashObject(new string[]{ "etypeid" }, new object[]{ etypeid }), onSuccess, null);
		} // end method ValidEtypeIsDelete
		public bool ValidEtypeIsDelete(string etypeid) {
			return base.Invoke<bool>("ValidEtypeIsDelete", new HashObject(new string[]{ "etypeid" }, new object[]{ etypeid }));
		} // end method ValidEtypeIsDelete
		/// <summary>
		/// This is the one call that uses the non-generic Invoke and handler, so it declares no
		/// typed result. It sends an empty argument set.
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("getLoadedData", new HashObject(), onSuccess, null);
		} // end method getLoadedData
		public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetBaseFullName", new HashObject(new string[]{ "dbName","etypeid" }, new object[]{ dbName,etypeid }), onSuccess, null);
		} // end method GetBaseFullName
		public string GetBaseFullName(string dbName, string etypeid) {
			return base.Invoke<string>("GetBaseFullName", new HashObject(new string[]{ "dbName","etypeid" }, new object[]{ dbName,etypeid }));
		} // end method GetBaseFullName
		/// <summary>
		/// Callback-only. The whole list goes as one value under "data", not as one entry per item.
		/// </summary>
		public void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("LoadOrderBill", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		} // end method LoadOrderBill
		/// <summary>
		/// The orders that the load-order popup checked (loadBill's checkedorders/checkedordersplit),
		/// each with its header, details and detailscombination (PageServiceUtils.GetOrderData).
		/// </summary>
		public IList GetOrderData(IHashObject loadBill) {
			// Returning form only. The whole loadBill object is sent as one value under
			// "loadBill".
			return base.Invoke<IList>("GetOrderData", new HashObject(new string[]{ "loadBill" }, new object[]{ loadBill }));
		} // end method GetOrderData
		/// <summary>
		/// Saves the checked orders' data for the bill; the first row holds retcode (-1: refused) and
		/// billnumberid (PageServiceUtils.SaveGoodsBillData).
		/// </summary>
		public IList SaveGoodsBillData(IHashObject loadBill) {
			// Uses the same argument shape as GetOrderData but calls a different server method
			// name. There is no callback form.
			return base.Invoke<IList>("SaveGoodsBillData", new HashObject(new string[]{ "loadBill" }, new object[]{ loadBill }));
		} // end method SaveGoodsBillData
		public void SaleLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new string[]{ "bill" }, new object[]{ bill }), onSuccess, null);
		} // end method SaleLoadOrderReGetBillCode
		public IHashObject SaleLoadOrderReGetBillCode(IHashObject bill) {
			return base.Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new string[]{ "bill" }, new object[]{ bill }));
		} // end method SaleLoadOrderReGetBillCode
		/// <summary>
		/// ptypeid and ktypeid are paired by position, and the server's int result is passed back
		/// unchanged.
		/// </summary>
		public void ExistsGoodsStocksPtype(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("ExistsGoodsStocksPtype", new HashObject(new string[]{ "ptypeid","ktypeid" }, new object[]{ ptypeid,ktypeid }), onSuccess, null);
		} // end method ExistsGoodsStocksPtype
		public int ExistsGoodsStocksPtype(string ptypeid, string ktypeid) {
			return base.Invoke<int>("ExistsGoodsStocksPtype", new HashObject(new string[]{ "ptypeid","ktypeid" }, new object[]{ ptypeid,ktypeid }));
		} // end method ExistsGoodsStocksPtype
		/// <summary>
		/// Seven arguments mix strings, a decimal total and the billDetails list. The key array and
		/// value array must list them in the same order. For example, swapping "btypeid" and
		/// "total" in the key array alone would send the btypeid string under "total" and the
		/// decimal under "btypeid".
		/// </summary>
		public void QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, decimal total, IList billDetails, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("QueryBillInfo", new HashObject(new string[]{ "stypeid","ptypeid","strqty","btypeid","ktypeid","total","billDetails" }, new object[]{ stypeid,ptypeid,strqty,btypeid,ktypeid,total,billDetails }), onSuccess, null);
		} // end method QueryBillInfo
		public IHashObject QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, decimal total, IList billDetails) {
			return base.Invoke<IHashObject>("QueryBillInfo", new HashObject(new string[]{ "stypeid","ptypeid","strqty","btypeid","ktypeid","total","billDetails" }, new object[]{ stypeid,ptypeid,strqty,btypeid,ktypeid,total,billDetails }));
		} // end method QueryBillInfo
		public void GetBtypeInfoObj(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetBtypeInfoObj", new HashObject(new string[]{ "typeid" }, new object[]{ typeid }), onSuccess, null);
		} // end method GetBtypeInfoObj
		/// <summary>
		/// cid is an int and is boxed into the object array. Both overloads yield an IHashObject.
		/// </summary>
		public void CheckIsSysCID(int cid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("CheckIsSysCID", new HashObject(new string[]{ "cid" }, new object[]{ cid }), onSuccess, null);
		} // end method CheckIsSysCID
		public IHashObject CheckIsSysCID(int cid) {
			return base.Invoke<IHashObject>("CheckIsSysCID", new HashObject(new string[]{ "cid" }, new object[]{ cid }));
		} // end method CheckIsSysCID
		/// <summary>
		/// The cost price comes back typed as a string, not a number, so any parsing is left to the
		/// caller.
		/// </summary>
		public void GetPtypeCostPrice(IHashObject param, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetPtypeCostPrice", new HashObject(new string[]{ "param" }, new object[]{ param }), onSuccess, null);
		} // end method GetPtypeCostPrice
		public string GetPtypeCostPrice(IHashObject param) {
			return base.Invoke<string>("GetPtypeCostPrice", new HashObject(new string[]{ "param" }, new object[]{ param }));
		} // end method GetPtypeCostPrice
		/// <summary>
		/// Unlike GetPtypeCostPrice, this result is typed as decimal in both overloads.
		/// </summary>
		public void GetBtypeArAp(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess) {
			base.Invoke<decimal>("GetBtypeArAp", new HashObject(new string[]{ "param" }, new object[]{ param }), onSuccess, null);
		} // end method GetBtypeArAp
		public decimal GetBtypeArAp(IHashObject param) {
			return base.Invoke<decimal>("GetBtypeArAp", new HashObject(new string[]{ "param" }, new object[]{ param }));
		} // end method GetBtypeArAp
		/// <summary>
		/// Callback-only. billnumberid is sent as a string, whereas the BeforePromote methods below
		/// take their bill number as an int.
		/// </summary>
		public void GetGridDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetGridDetails", new HashObject(new string[]{ "billnumberid" }, new object[]{ billnumberid }), onSuccess, null);
		} // end method GetGridDetails
		/// <summary>
		/// Sends the details list as a single value and gets back an IList in both forms.
		/// </summary>
		public void GetSallBillCostPriceList(IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetSallBillCostPriceList", new HashObject(new string[]{ "details" }, new object[]{ details }), onSuccess, null);
		} // end method GetSallBillCostPriceList
		public IList GetSallBillCostPriceList(IList details) {
			return base.Invoke<IList>("GetSallBillCostPriceList", new HashObject(new string[]{ "details" }, new object[]{ details }));
		} // end method GetSallBillCostPriceList
		/// <summary>
		/// Save, Load and Delete of BeforePromoteData call three server methods on the same
		/// endpoint. The save sends one IHashObject and returns an IList. Load and delete key their
		/// request by the int PormoteBillNumberid.
		/// </summary>
		public void SaveBeforePromoteData(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		} // end method SaveBeforePromoteData
		public IList SaveBeforePromoteData(IHashObject data) {
			return base.Invoke<IList>("SaveBeforePromoteData", new HashObject(new string[]{ "data" }, new object[]{ data }));
		} // end method SaveBeforePromoteData
		/// <summary>
		/// The key string is spelled exactly like the parameter. Changing the key alone changes the
		/// name the server receives, even if the C# parameter stays the same.
		/// </summary>
		public void LoadBeforePromoteData(int PormoteBillNumberid, string dealBtypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[]{ "PormoteBillNumberid","dealBtypeid" }, new object[]{ PormoteBillNumberid,dealBtypeid }), onSuccess, null);
		} // end method LoadBeforePromoteData
		public IHashObject LoadBeforePromoteData(int PormoteBillNumberid, string dealBtypeid) {
			return base.Invoke<IHashObject>("LoadBeforePromoteData", new HashObject(new string[]{ "PormoteBillNumberid","dealBtypeid" }, new object[]{ PormoteBillNumberid,dealBtypeid }));
		} // end method LoadBeforePromoteData
		/// <summary>
		/// Delete exists only in callback form, so within this class its bool result reaches the
		/// caller only through onSuccess.
		/// </summary>
		public void DeleteBeforePromoteData(int PormoteBillNumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("DeleteBeforePromoteData", new HashObject(new string[]{ "PormoteBillNumberid" }, new object[]{ PormoteBillNumberid }), onSuccess, null);
		} // end method DeleteBeforePromoteData
		/// <summary>
		/// GetPromoPtypeQty and GetPromoQty both send the "promoid" key but return different
		/// shapes: an IHashObject here and an IList below.
		/// </summary>
		public void GetPromoPtypeQty(string promoid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[]{ "promoid" }, new object[]{ promoid }), onSuccess, null);
		} // end method GetPromoPtypeQty
		public IHashObject GetPromoPtypeQty(string promoid) {
			return base.Invoke<IHashObject>("GetPromoPtypeQty", new HashObject(new string[]{ "promoid" }, new object[]{ promoid }));
		} // end method GetPromoPtypeQty
		public void GetPromoQty(string promoid, WebServiceSucceedEventHandler<IList> onSuccess) {
			base.Invoke<IList>("GetPromoQty", new HashObject(new string[]{ "promoid" }, new object[]{ promoid }), onSuccess, null);
		} // end method GetPromoQty
		public IList GetPromoQty(string promoid) {
			return base.Invoke<IList>("GetPromoQty", new HashObject(new string[]{ "promoid" }, new object[]{ promoid }));
		} // end method GetPromoQty
		/// <summary>
		/// The key "dealBtypeID" differs in case from "dealBtypeid" used by LoadBeforePromoteData.
		/// Each key is sent exactly as written.
		/// </summary>
		public void GetCustomerCodeByBtype(string ptypeid, string dealBtypeID, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetCustomerCodeByBtype", new HashObject(new string[]{ "ptypeid","dealBtypeID" }, new object[]{ ptypeid,dealBtypeID }), onSuccess, null);
		} // end method GetCustomerCodeByBtype
		public string GetCustomerCodeByBtype(string ptypeid, string dealBtypeID) {
			return base.Invoke<string>("GetCustomerCodeByBtype", new HashObject(new string[]{ "ptypeid","dealBtypeID" }, new object[]{ ptypeid,dealBtypeID }));
		} // end method GetCustomerCodeByBtype
		/// <summary>
		/// Returns an IHashObject for the orderids string in both forms. As elsewhere, the proxy
		/// does nothing further with the result.
		/// </summary>
		public void GetNCustomerTotal_C(string orderids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetNCustomerTotal_C", new HashObject(new string[]{ "orderids" }, new object[]{ orderids }), onSuccess, null);
		} // end method GetNCustomerTotal_C
		public IHashObject GetNCustomerTotal_C(string orderids) {
			return base.Invoke<IHashObject>("GetNCustomerTotal_C", new HashObject(new string[]{ "orderids" }, new object[]{ orderids }));
		} // end method GetNCustomerTotal_C
	} // end class CombinationSaleBillServiceProxy
	
	/// <summary>
	/// Adds no members, so all of its behavior comes from PageServiceProxy with this endpoint path.
	/// </summary>
	public class LanvatoCreditPromptServiceProxy: PageServiceProxy {
		public LanvatoCreditPromptServiceProxy(): base("CarpaServer/CarpaServer.Vch.LanvatoCreditPromptService.ajax") {
		} // end constructor
	} // end class LanvatoCreditPromptServiceProxy
} // end namespace CarpaServer.Vch.Proxy
