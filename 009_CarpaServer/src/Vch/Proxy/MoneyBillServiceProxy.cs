/*
 * Wraps remote operations for money bills as typed C# methods. Each public method packs its
 * arguments into a HashObject built from two parallel arrays, one of parameter names and one of
 * values. It then passes the operation name and that HashObject to the inherited Invoke, along
 * with the service path given at construction. Most operations come in pairs: one overload takes a
 * WebServiceSucceedEventHandler and passes it followed by a null, and the other returns Invoke's
 * typed result directly. Several operations exist only in the callback form, and the class itself
 * holds no fields.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Abstract, so only a subclass can be created; the subclass chooses the service path and
    /// passes it through the protected constructor.
    /// </summary>
    public abstract class MoneyBillServiceProxy : PageServiceProxy {
		/// <summary>
		/// servicePath is forwarded unchanged to PageServiceProxy; nothing is stored here.
		/// </summary>
		protected MoneyBillServiceProxy(string servicePath) : base(servicePath) {}
		
		/// <summary>
		/// 根据禁用的经手人查询是否强制选择 1:允许强制 0:不允许强制
		/// </summary>
		public void GetLanvatoForceFlag(string btypeid, WebServiceSucceedEventHandler<Int32> onSuccess) {
			// The first string is the operation name that is sent, and it is separate from the C#
			// method name. The name array and value array pair up by index, so "btypeid" carries
			// btypeid; reordering one array without the other would send values under the wrong
			// keys.
			Invoke<Int32>("GetLanvatoForceFlag", new HashObject(
					 new string[] { "btypeid" },
					 new object[] { btypeid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据禁用的经手人查询是否强制选择 1:允许强制 0:不允许强制
		/// </summary>
		public Int32 GetLanvatoForceFlag(string btypeid) {
			// Same operation name and single key as the callback overload, but the Int32 comes
			// back as the return value instead of through onSuccess.
			return Invoke<Int32>("GetLanvatoForceFlag", new HashObject(
					 new string[] { "btypeid" },
					 new object[] { btypeid }
					));
		}
		
		/// <summary>
		/// 根据单号身份查询多经手人单据带出的数据
		/// </summary>
		public void GetLanvatoMultData(IHashObject queryParam, WebServiceSucceedEventHandler<IList> onSuccess) {
			// queryParam is sent as one nested value under the key "queryParam", not spread into
			// separate keys, so its entries travel together as the caller built them.
			Invoke<IList>("GetLanvatoMultData", new HashObject(
					 new string[] { "queryParam" },
					 new object[] { queryParam }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据单号身份查询多经手人单据带出的数据
		/// </summary>
		public IList GetLanvatoMultData(IHashObject queryParam) {
			// Blocking counterpart of the overload above, with an identical request shape.
			return Invoke<IList>("GetLanvatoMultData", new HashObject(
					 new string[] { "queryParam" },
					 new object[] { queryParam }
					));
		}
		
		public void CheckWdOrder(string billnumberid, WebServiceSucceedEventHandler onSuccess) {
			// Uses the non-generic Invoke and handler, so onSuccess receives no typed value from
			// this operation.
			Invoke("CheckWdOrder", new HashObject(
					 new string[] { "billnumberid" },
					 new object[] { billnumberid }
					), onSuccess,null);
		}
		
		public void CheckWdOrder(string billnumberid) {
			// Returns nothing, so no outcome of the check is handed back to the caller as a value.
			Invoke("CheckWdOrder", new HashObject(
					 new string[] { "billnumberid" },
					 new object[] { billnumberid }
					));
		}
		
		/// <summary>
		/// 加载出单据的头表，一表头和明细信息
		/// </summary>
		public void GetIniInfo(string billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The key here is spelled "billnumberId", while CheckWdOrder uses "billnumberid". Each
			// key string is sent exactly as written, so keep the spelling of the method you are
			// editing rather than aligning it with others.
			Invoke<IHashObject>("GetIniInfo", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 加载出单据的头表，一表头和明细信息
		/// </summary>
		public IHashObject GetIniInfo(string billnumberId) {
			return Invoke<IHashObject>("GetIniInfo", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					));
		}
		
		public void CheckCanBeModify(string billnumberId, WebServiceSucceedEventHandler onSuccess) {
			// Uses the same "billnumberId" spelling as GetIniInfo, with no typed result.
			Invoke("CheckCanBeModify", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					), onSuccess,null);
		}
		
		public void CheckCanBeModify(string billnumberId) {
			// Blocking form; like CheckWdOrder it returns void.
			Invoke("CheckCanBeModify", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					));
		}
		
		public void Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Save exists only in the callback form. The whole bill object is sent under "bill",
			// and the reply arrives as an IList.
			Invoke<IList>("Save", new HashObject(
					 new string[] { "bill" },
					 new object[] { bill }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取账户类型
		/// </summary>
		public void GetAllCards(WebServiceSucceedEventHandler<IList> onSuccess) {
			// Takes no arguments, so the request carries an empty HashObject rather than null.
			Invoke<IList>("GetAllCards", new HashObject(
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取账户类型
		/// </summary>
		public IList GetAllCards() {
			// Blocking form of the same argument-free request.
			return Invoke<IList>("GetAllCards", new HashObject(
					));
		}
		
		public void BillAuditing(bool ifConfirm, Int32 billIndexType, Int32 billNumberId, WebServiceSucceedEventHandler onSuccess) {
			// Three keys and three values matched by position: ifConfirm, billIndexType and
			// billNumberId. Here the bill number is an Int32 and its key has a capital N.
			Invoke("BillAuditing", new HashObject(
					 new string[] { "ifConfirm", "billIndexType", "billNumberId" },
					 new object[] { ifConfirm, billIndexType, billNumberId }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据传入过来的code显示多表头数据
		/// </summary>
		public void GridQueryInfo(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// info is sent whole under "info", and the reply is an IHashObject.
			Invoke<IHashObject>("GridQueryInfo", new HashObject(
					 new string[] { "info" },
					 new object[] { info }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据传入过来的code显示多表头数据
		/// </summary>
		public IHashObject GridQueryInfo(IHashObject info) {
			// Blocking form with the same single "info" key.
			return Invoke<IHashObject>("GridQueryInfo", new HashObject(
					 new string[] { "info" },
					 new object[] { info }
					));
		}
		
		/// <summary>
		/// 根据传入过来的ntype查询单位或者经手人
		/// </summary>
		public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Two values in the order filterStr then ntype; this proxy passes both strings through
			// untouched and does no filtering itself.
			Invoke<IList>("SearchExpOrCom", new HashObject(
					 new string[] { "filterStr", "ntype" },
					 new object[] { filterStr, ntype }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据传入过来的ntype查询单位或者经手人
		/// </summary>
		public IList SearchExpOrCom(string filterStr, string ntype) {
			// Blocking form; returns the matched rows as an IList.
			return Invoke<IList>("SearchExpOrCom", new HashObject(
					 new string[] { "filterStr", "ntype" },
					 new object[] { filterStr, ntype }
					));
		}
		
		/// <summary>
		/// 检查是否有刷卡单据  有的话不允许修改单据
		/// </summary>
		public void Refresh(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Refresh sends the full bill under "bill" and returns an IHashObject through the
			// callback; there is no blocking overload.
			Invoke<IHashObject>("Refresh", new HashObject(
					 new string[] { "bill" },
					 new object[] { bill }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 是否可以红冲
		/// </summary>
		public void JSCanBeRedWord(string billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			// The Boolean answer is delivered only through onSuccess.
			Invoke<Boolean>("JSCanBeRedWord", new HashObject(
					 new string[] { "billnumberid" },
					 new object[] { billnumberid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 是否可以红冲
		/// </summary>
		public Boolean JSCanBeRedWord(string billnumberid) {
			// Blocking form returning the Boolean directly.
			return Invoke<Boolean>("JSCanBeRedWord", new HashObject(
					 new string[] { "billnumberid" },
					 new object[] { billnumberid }
					));
		}
		
		/// <summary>
		/// 检查单据是否生成了凭证
		/// </summary>
		public void CheckBillIsHaveVoucher(Int32 billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// billnumberId is an Int32 here, unlike the string used by GetIniInfo, so a caller
			// holding a string id must convert it before calling.
			Invoke<IHashObject>("CheckBillIsHaveVoucher", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 检查单据是否生成了凭证
		/// </summary>
		public IHashObject CheckBillIsHaveVoucher(Int32 billnumberId) {
			// Blocking form with the same Int32 key.
			return Invoke<IHashObject>("CheckBillIsHaveVoucher", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					));
		}
		
		public void BillQueryBaseInfo(string dbtype, string queryCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// dbtype and queryCode go as two separate keys, in that order.
			Invoke<IHashObject>("BillQueryBaseInfo", new HashObject(
					 new string[] { "dbtype", "queryCode" },
					 new object[] { dbtype, queryCode }
					), onSuccess,null);
		}
		
		public IHashObject BillQueryBaseInfo(string dbtype, string queryCode) {
			// Blocking form of BillQueryBaseInfo.
			return Invoke<IHashObject>("BillQueryBaseInfo", new HashObject(
					 new string[] { "dbtype", "queryCode" },
					 new object[] { dbtype, queryCode }
					));
		}
		
		public void QueryBaseInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Unlike BillQueryBaseInfo, this operation takes a single IHashObject under "param"
			// instead of separate strings.
			Invoke<IHashObject>("QueryBaseInfo", new HashObject(
					 new string[] { "param" },
					 new object[] { param }
					), onSuccess,null);
		}
		
		public IHashObject QueryBaseInfo(IHashObject param) {
			// Blocking form returning the IHashObject.
			return Invoke<IHashObject>("QueryBaseInfo", new HashObject(
					 new string[] { "param" },
					 new object[] { param }
					));
		}
		
		/// <summary>
		/// 单据审核功能
		/// </summary>
		public void LoadDrafAuditBill(Int32 billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Callback only; the bill id is passed as an Int32.
			Invoke<IHashObject>("LoadDrafAuditBill", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					), onSuccess,null);
		}
		
		public void getVerifyID(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The operation string "getVerifyID" starts in lower case. Renaming the C# method
			// would not change what is sent, because only this literal names the operation.
			Invoke<IHashObject>("getVerifyID", new HashObject(
					 new string[] { "stypeid" },
					 new object[] { stypeid }
					), onSuccess,null);
		}
		
		public void IfReGetBillCode(Int32 billtype, string contrlName, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The key is spelled "contrlName", matching the parameter; the bool result arrives
			// through the callback.
			Invoke<bool>("IfReGetBillCode", new HashObject(
					 new string[] { "billtype", "contrlName" },
					 new object[] { billtype, contrlName }
					), onSuccess,null);
		}
		
		public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// This operation and the next two all send the whole bill under "bill" and differ only
			// in operation name. Picking the right method is therefore the only way to select the
			// behaviour.
			Invoke<IHashObject>("ChangeBillDateGetNewBillCode", new HashObject(
					 new string[] { "bill" },
					 new object[] { bill }
					), onSuccess,null);
		}
		
		public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Same request shape as ChangeBillDateGetNewBillCode; only the operation name differs.
			Invoke<IHashObject>("ChangeEtypeKtypeGetNewBillCode", new HashObject(
					 new string[] { "bill" },
					 new object[] { bill }
					), onSuccess,null);
		}
		
		public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Same request shape again, under the operation name "GetNewBillCode".
			Invoke<IHashObject>("GetNewBillCode", new HashObject(
					 new string[] { "bill" },
					 new object[] { bill }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取往来单位分割打印后的行
		/// </summary>
		public void GetBtypePrintInfo(string btypeId, string stypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// btypeId and stypeId are sent as two keys, in that order.
			Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(
					 new string[] { "btypeId", "stypeId" },
					 new object[] { btypeId, stypeId }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取往来单位分割打印后的行
		/// </summary>
		public IHashObject GetBtypePrintInfo(string btypeId, string stypeId) {
			// Blocking form returning the IHashObject.
			return Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(
					 new string[] { "btypeId", "stypeId" },
					 new object[] { btypeId, stypeId }
					));
		}
		
		/// <summary>
		/// 检查自定义列行是否能删除
		/// </summary>
		public void CheckCostomColumnCanDelete(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
			// data is sent whole under "data", and a bool comes back through the callback.
			Invoke<bool>("CheckCostomColumnCanDelete", new HashObject(
					 new string[] { "data" },
					 new object[] { data }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 检查自定义列行是否能删除
		/// </summary>
		public bool CheckCostomColumnCanDelete(IHashObject data) {
			// Blocking form returning the bool directly.
			return Invoke<bool>("CheckCostomColumnCanDelete", new HashObject(
					 new string[] { "data" },
					 new object[] { data }
					));
		}
		
		public void LoadBill(Int32 billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Callback only; the bill id is an Int32, as in LoadDrafAuditBill.
			Invoke<IHashObject>("LoadBill", new HashObject(
					 new string[] { "billnumberId" },
					 new object[] { billnumberId }
					), onSuccess,null);
		}
		
		public void IsDtypeDisableAndEtypeOper(string dtypeid, string userid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// dtypeid then userid, both strings, paired by index.
			Invoke<bool>("IsDtypeDisableAndEtypeOper", new HashObject(
					 new string[] { "dtypeid", "userid" },
					 new object[] { dtypeid, userid }
					), onSuccess,null);
		}
		
		public bool IsDtypeDisableAndEtypeOper(string dtypeid, string userid) {
			// Blocking form returning the bool.
			return Invoke<bool>("IsDtypeDisableAndEtypeOper", new HashObject(
					 new string[] { "dtypeid", "userid" },
					 new object[] { dtypeid, userid }
					));
		}
		
		public void AddPrintCount(Int32 addcount, string billnumberid, string billtype, WebServiceSucceedEventHandler onSuccess) {
			// addcount is an Int32, while billnumberid and billtype are strings. The three keys
			// match the values by position, and the non-generic handler gets no typed result.
			Invoke("AddPrintCount", new HashObject(
					 new string[] { "addcount", "billnumberid", "billtype" },
					 new object[] { addcount, billnumberid, billtype }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据往来单位id查询合计的应收应付金额
		/// </summary>
		public void GetYSYFTotal(string btypeid, string stypeid, string cid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Three strings in order: btypeid, stypeid and cid.
			Invoke<IHashObject>("GetYSYFTotal", new HashObject(
					 new string[] { "btypeid", "stypeid", "cid" },
					 new object[] { btypeid, stypeid, cid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 根据往来单位id查询合计的应收应付金额
		/// </summary>
		public IHashObject GetYSYFTotal(string btypeid, string stypeid, string cid) {
			// Blocking form returning the totals as an IHashObject.
			return Invoke<IHashObject>("GetYSYFTotal", new HashObject(
					 new string[] { "btypeid", "stypeid", "cid" },
					 new object[] { btypeid, stypeid, cid }
					));
		}
		
		/// <summary>
		/// 客户和供应商自定义列发生了改变的时候保存列值
		/// </summary>
		public void ChangeCostomInfo(IHashObject objList, Int32 billtype, WebServiceSucceedEventHandler onSuccess) {
			// objList is an IHashObject, not a list, and is sent alongside billtype as an Int32.
			Invoke("ChangeCostomInfo", new HashObject(
					 new string[] { "objList", "billtype" },
					 new object[] { objList, billtype }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 客户和供应商自定义列发生了改变的时候保存列值
		/// </summary>
		public void ChangeCostomInfo(IHashObject objList, Int32 billtype) {
			// Blocking form with void return, so nothing comes back to the caller.
			Invoke("ChangeCostomInfo", new HashObject(
					 new string[] { "objList", "billtype" },
					 new object[] { objList, billtype }
					));
		}
		
		/// <summary>
		/// 更改单据的往来单位时检查是否层级改变,如果层级改变重新封装数据
		/// </summary>
		public void GetAtypeId1(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// obj is sent whole under "obj"; the reply is an IHashObject.
			Invoke<IHashObject>("GetAtypeId1", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 更改单据的往来单位时检查是否层级改变,如果层级改变重新封装数据
		/// </summary>
		public IHashObject GetAtypeId1(IHashObject obj) {
			// Blocking form of GetAtypeId1.
			return Invoke<IHashObject>("GetAtypeId1", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					));
		}
		
		/// <summary>
		/// 更改单据的往来单位时检查是否由原来科目变到现金银行科目
		/// </summary>
		public void GetVerifyStypeId(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
			// Same "obj" key as GetAtypeId1, but the reply is a string.
			Invoke<string>("GetVerifyStypeId", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 更改单据的往来单位时检查是否由原来科目变到现金银行科目
		/// </summary>
		public string GetVerifyStypeId(IHashObject obj) {
			// Blocking form returning the string directly.
			return Invoke<string>("GetVerifyStypeId", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					));
		}
		
		/// <summary>
		/// 首付款获取核销单号生成的明细层
		/// </summary>
		public void GetVourchBillId(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// obj is sent under "obj", and an IHashObject comes back through the callback.
			Invoke<IHashObject>("GetVourchBillId", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 首付款获取核销单号生成的明细层
		/// </summary>
		public IHashObject GetVourchBillId(IHashObject obj) {
			// Blocking form of GetVourchBillId.
			return Invoke<IHashObject>("GetVourchBillId", new HashObject(
					 new string[] { "obj" },
					 new object[] { obj }
					));
		}
		
		/// <summary>
		/// 根据币种获取其币别和折本汇率类型
		/// </summary>
		public void GetAc_CurrencyBasisType(string cid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Callback only; cid goes as a string.
			Invoke<IHashObject>("GetAc_CurrencyBasisType", new HashObject(
					 new string[] { "cid" },
					 new object[] { cid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 单据检查是否有多经手人 如果有反回多经手人的值  如果没有返回null
		/// </summary>
		public void GetMultAtype(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Callback only. Handlers receive an IList, which may be null as the summary
			// describes, so check it before iterating.
			Invoke<IList>("GetMultAtype", new HashObject(
					 new string[] { "billnumberid" },
					 new object[] { billnumberid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 单据引用 出库单、采购单 生成收付款单
		/// </summary>
		public void GatherPayLoadOrder(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// data is sent whole under "data"; the reply is an IHashObject.
			Invoke<IHashObject>("GatherPayLoadOrder", new HashObject(
					 new string[] { "data" },
					 new object[] { data }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 单据引用 出库单、采购单 生成收付款单
		/// </summary>
		public IHashObject GatherPayLoadOrder(IHashObject data) {
			// Blocking form of GatherPayLoadOrder.
			return Invoke<IHashObject>("GatherPayLoadOrder", new HashObject(
					 new string[] { "data" },
					 new object[] { data }
					));
		}
		
		public void DeleteImportInfo(string userid, string billtype, WebServiceSucceedEventHandler<Int32> onSuccess) {
			// userid and billtype are both strings here, whereas ChangeCostomInfo passes billtype
			// as an Int32; the Int32 result goes to onSuccess.
			Invoke<Int32>("DeleteImportInfo", new HashObject(
					 new string[] { "userid", "billtype" },
					 new object[] { userid, billtype }
					), onSuccess,null);
		}
		
		public Int32 DeleteImportInfo(string userid, string billtype) {
			// Blocking form returning the Int32 directly.
			return Invoke<Int32>("DeleteImportInfo", new HashObject(
					 new string[] { "userid", "billtype" },
					 new object[] { userid, billtype }
					));
		}
		
		/// <summary>
		/// 点击导入按钮弹出导入单据信息对话框
		/// </summary>
		public void ShowImportMoneyInfo(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess) {
			// param is sent under "param", and the reply is an IList.
			Invoke<IList>("ShowImportMoneyInfo", new HashObject(
					 new string[] { "param" },
					 new object[] { param }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 点击导入按钮弹出导入单据信息对话框
		/// </summary>
		public IList ShowImportMoneyInfo(IHashObject param) {
			// Blocking form of ShowImportMoneyInfo.
			return Invoke<IList>("ShowImportMoneyInfo", new HashObject(
					 new string[] { "param" },
					 new object[] { param }
					));
		}
		
		/// <summary>
		/// 导入单据信息
		/// </summary>
		public void ImportInfo(string userid, string billtype, IList list, WebServiceSucceedEventHandler<Int32> onSuccess) {
			// userid, billtype and list are paired by index; the list travels as a single value
			// under "list".
			Invoke<Int32>("ImportInfo", new HashObject(
					 new string[] { "userid", "billtype", "list" },
					 new object[] { userid, billtype, list }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 导入单据信息
		/// </summary>
		public Int32 ImportInfo(string userid, string billtype, IList list) {
			// Blocking form returning the Int32.
			return Invoke<Int32>("ImportInfo", new HashObject(
					 new string[] { "userid", "billtype", "list" },
					 new object[] { userid, billtype, list }
					));
		}
		
		/// <summary>
		/// 检查单据末级科目汇总值的和是否等于分录金额
		/// </summary>
		public void CheckBillMoney(decimal total, Int32 billid, WebServiceSucceedEventHandler<Int32> onSuccess) {
			// total is a decimal and billid an Int32; the Int32 reply reaches only the callback,
			// as there is no blocking overload.
			Invoke<Int32>("CheckBillMoney", new HashObject(
					 new string[] { "total", "billid" },
					 new object[] { total, billid }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取多经手人
		/// </summary>
		public void GetMultBrand(string billnumberid, Int32 billType, WebServiceSucceedEventHandler<IList> onSuccess) {
			// Callback only; billnumberid is a string while billType is an Int32.
			Invoke<IList>("GetMultBrand", new HashObject(
					 new string[] { "billnumberid", "billType" },
					 new object[] { billnumberid, billType }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取多经手人
		/// </summary>
		public void GetNewMultBrandTotal(string lanvatoStr, WebServiceSucceedEventHandler<IList> onSuccess) {
			// The handler string is passed through exactly as given, under "lanvatoStr".
			Invoke<IList>("GetNewMultBrandTotal", new HashObject(
					 new string[] { "lanvatoStr" },
					 new object[] { lanvatoStr }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 获取多经手人
		/// </summary>
		public IList GetNewMultBrandTotal(string lanvatoStr) {
			// Blocking form of GetNewMultBrandTotal, sending the same single key.
			return Invoke<IList>("GetNewMultBrandTotal", new HashObject(
					 new string[] { "lanvatoStr" },
					 new object[] { lanvatoStr }
					));
		}
		
		/// <summary>
		/// 单据引用采购单和出库单反回单据头表信息
		/// </summary>
		public void GetReceivingBill(Int32 billNumberId, Int32 billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			// billNumberId and billtype are both Int32 here, and the reply is an IList.
			Invoke<IList>("GetReceivingBill", new HashObject(
					 new string[] { "billNumberId", "billtype" },
					 new object[] { billNumberId, billtype }
					), onSuccess,null);
		}
		
		/// <summary>
		/// 单据引用采购单和出库单反回单据头表信息
		/// </summary>
		public IList GetReceivingBill(Int32 billNumberId, Int32 billtype) {
			// Blocking form returning the IList directly.
			return Invoke<IList>("GetReceivingBill", new HashObject(
					 new string[] { "billNumberId", "billtype" },
					 new object[] { billNumberId, billtype }
					));
		}
    }
}
