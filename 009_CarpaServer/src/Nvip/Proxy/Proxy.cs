/*
 * Client-side proxies that each bind to one server page service and forward calls to it. Each
 * constructor passes its service address, ending in ".ajax", to the base class. Each method packs
 * its arguments into a HashObject as alternating key and value pairs, then calls Invoke with the
 * server method name, using the generic argument to type the reply. Many methods come in pairs
 * with the same name and keys: one passes an onSuccess handler to Invoke, the other returns what
 * Invoke returns. No fields are declared, no call order is required, and several classes only fix
 * an address.
 */
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
    #region VipSpXxSetEdit
    /// <summary>
    /// vipSpXxSetEdit.aspx的网络服务代理类
    /// </summary>
    public class VipSpXxSetEditServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="VipSpXxSetEditServiceProxy"/>类的新实例。
        /// </summary>
        public VipSpXxSetEditServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipSpXxSetEditService.ajax") {

        }

        /// <summary>
        /// 获取VipSignInfo
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="unitsid"></param>
        /// <param name="onSuccess"></param>
        public void getVipSignInfoByUId(string ptypeid, string unitsid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // Sends ptypeid and unitsid under keys of the same names to "getVipSignInfoByUId". The
            // reply is typed as IHashObject and handed to onSuccess instead of being returned.
            this.Invoke<IHashObject>("getVipSignInfoByUId", new HashObject("ptypeid", ptypeid, "unitsid", unitsid), onSuccess);
        }
        /// <summary>
        /// 获取VipSignInfo
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="unitsid"></param>
        /// <returns></returns>
        public IHashObject getVipSignInfoByUId(string ptypeid, string unitsid) {
            // Makes the same request as the callback overload, but the caller gets the IHashObject
            // as the return value. Both overloads rely on the identical method name and key
            // strings.
            return this.Invoke<IHashObject>("getVipSignInfoByUId", new HashObject("ptypeid", ptypeid, "unitsid", unitsid));
        }
        /// <summary>
        /// 获取最低折扣
        /// </summary>
        /// <param name="etypeid"></param>
        /// <param name="onSuccess"></param>
        public void GetMinDiscountByEmployee(string etypeid, WebServiceSucceedEventHandler<decimal> onSuccess) {
            // The generic argument decimal sets how the server's reply is typed before onSuccess
            // receives it. Only etypeid is sent, under the key "etypeid".
            this.Invoke<decimal>("GetMinDiscountByEmployee", new HashObject("etypeid", etypeid), onSuccess);
        }
        /// <summary>
        /// 获取最低折扣
        /// </summary>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        public decimal GetMinDiscountByEmployee(string etypeid) {
            // Returns the decimal from Invoke directly. It uses the same name
            // "GetMinDiscountByEmployee" and the same key "etypeid" as the callback overload.
            return this.Invoke<decimal>("GetMinDiscountByEmployee", new HashObject("etypeid", etypeid));
        }

        /// <summary>
        /// 根据计量单位名称，获取单位对象
        /// </summary>
        /// <param name="fullname"></param>
        /// <param name="onSuccess"></param>
        public void GetUnitIdByfullname(string fullname, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The lookup goes by the unit's full name: fullname is packed under the key
            // "fullname", and the IHashObject result is passed to onSuccess.
            this.Invoke<IHashObject>("GetUnitIdByfullname", new HashObject("fullname", fullname), onSuccess);
        }
        /// <summary>
        /// 根据计量单位名称，获取单位对象
        /// </summary>
        /// <param name="fullname"></param>
        /// <returns></returns>
        public IHashObject GetUnitIdByfullname(string fullname) {
            // Return-value twin of the callback overload above. It sends the identical single-key
            // HashObject to "GetUnitIdByfullname".
            return this.Invoke<IHashObject>("GetUnitIdByfullname", new HashObject("fullname", fullname));
        }
        /// <summary>
        /// 修改VipSignInfo
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void Edit(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            // The whole record travels nested under one key, "obj", so the server receives it as a
            // single object parameter. The int reply reaches onSuccess, and no return-value
            // overload of Edit is declared.
            this.Invoke<int>("Edit", new HashObject("obj", obj), onSuccess);
        }
    }
    #endregion
}

namespace CarpaServer.Vch.Proxy {
    #region BorrowBackBill
    /// <summary>
    /// 借出归还单的网络服务代理类
    /// </summary>
    public class BorrowBackBillServiceProxy : GoodsBillServiceProxy {
        /// <summary>
        /// 初始化<see cref="BorrowBackBillServiceProxy"/>类的新实例。
        /// </summary>
        public BorrowBackBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BorrowBackBillService.ajax") {

        }

    }
    #endregion

	#region BalanceShowGoodsProcess
	 /// <summary>
    /// balanceShowGoodsProcess.aspx的网络服务代理类
    /// </summary>
    public class BalanceShowGoodsProcessServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="BalanceShowGoodsProcessServiceProxy"/>类的新实例。
        /// </summary>
        public BalanceShowGoodsProcessServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BalanceShowGoodsProcessService.ajax") {

        }

    }
    #endregion
}

namespace CarpaServer.Vch.Proxy {
    #region WtSendBill
    /// <summary>
    /// 委托发货单保存的网络服务代理类
    /// </summary>
    public class WtSendBillServiceProxy : GoodsBillServiceProxy {

        /// <summary>
        /// 初始化<see cref="WtSendBillServiceProxy"/>类的新实例。
        /// </summary>
        public WtSendBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.WtSendBillService.ajax") {

        }

        /// <summary>
        /// 取特价返利信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="onSuccess"></param>
		public void GetBtypeInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // typeid is sent under the key "typeid" to "GetBtypeInfo", and the reply is typed as
            // IHashObject for onSuccess. Only this callback form is declared.
            this.Invoke<IHashObject>("GetBtypeInfo", new HashObject("typeid", typeid), onSuccess);
        }

        /// <summary>
        /// 取默认的产品重量
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <param name="onSuccess"></param>
        public void GetDefaultCargoWt(string ktypeid, WebServiceSucceedEventHandler<int> onSuccess) {
            // ktypeid goes under the key "ktypeid", and the server's answer is typed as int before
            // onSuccess receives it.
            this.Invoke<int>("GetDefaultCargoWt", new HashObject("ktypeid", ktypeid), onSuccess);
        }
        /// <summary>
        /// 取默认的产品重量
        /// </summary>
        /// <param name="ktypeid"></param>
        public int GetDefaultCargoWt(string ktypeid) {
            // Makes the same call as the overload above, but returns the int to the caller instead
            // of handing it to a callback.
            return this.Invoke<int>("GetDefaultCargoWt", new HashObject("ktypeid", ktypeid));
        }
		/// <summary>
        /// 导出仓库选件资料
        /// </summary>
        /// <param name="onSuccess"></param>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            // Uses the non-generic Invoke with an empty HashObject. No arguments are sent, and
            // onSuccess is the untyped handler, so no typed result value is delivered.
            this.Invoke("getLoadedData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 装载订单
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The IList is passed as given under the key "data", and the reply is typed as IList
            // for onSuccess.
            this.Invoke<IList>("LoadOrderBill", new HashObject("data", data), onSuccess);
        }

        /// <summary>
        /// 从经销订单装载生成销售订单时，重新获取新生成的订单的单据号码
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="onSuccess"></param>
        public void SaleLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The bill object is nested under the key "bill". The IHashObject reply from
            // "SaleLoadOrderReGetBillCode" goes to onSuccess.
            this.Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject("bill", bill), onSuccess);
        }

        /// <summary>
        /// 从经销订单装载生成销售订单时，重新获取新生成的订单的单据号码
        /// </summary>
        /// <param name="bill"></param>
        public IHashObject SaleLoadOrderReGetBillCode(IHashObject bill) {
            // Return-value form of the same request: the caller gets the IHashObject directly,
            // with the bill still nested under "bill".
            return this.Invoke<IHashObject>("SaleLoadOrderReGetBillCode", new HashObject("bill", bill));
        }
    }
	#endregion
}

namespace CarpaServer.Vch.Proxy {
    #region J_SearchOrderBillBase
    /// <summary>
    /// j_searchOrderBillBase.aspx的网络服务代理类
    /// </summary>
    public class J_SearchOrderBillBaseServiceProxy : PageServiceProxy, IOrderBillListService {
        /// <summary>
        /// 初始化<see cref="J_SearchOrderBillBaseServiceProxy"/>类的新实例。
        /// </summary>
        public J_SearchOrderBillBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.J_SearchOrderBillBaseService.ajax") {

        }
        /// <summary>
        /// 执行/终止订单
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void ExecOrder(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // A single record is sent nested under the key "obj" to "ExecOrder", and the
            // IHashObject reply goes to onSuccess. BatchExecOrder below sends a list instead.
            this.Invoke<IHashObject>("ExecOrder", new HashObject("obj", obj), onSuccess);
        }
        /// <summary>
        /// 批量执行／终止订单
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stopreason"></param>
        /// <param name="onSuccess"></param>
        public void BatchExecOrder(IList data, string stopreason, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // Two keys travel in one request: the list under "data" and one stopreason string
            // under "stopreason". As sent, that single reason accompanies every item in the list.
            this.Invoke<IHashObject>("BatchExecOrder", new HashObject("data", data, "stopreason", stopreason), onSuccess);
        }
        /// <summary>
        /// 检查订单是否允许编辑，不允许返回-2
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="onSuccess"></param>
        public void IsOrderCanEdit(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess) {
            // Only billnumberid is sent. The int the server returns is handed unchanged to
            // onSuccess, so any check against the value named in the summary happens in the
            // handler.
            this.Invoke<int>("IsOrderCanEdit", new HashObject("billnumberid", billnumberid), onSuccess);
        }
        /// <summary>
        /// 复制单据
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void Copy(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The source bill is nested under the key "obj" and sent to "Copy", and onSuccess
            // receives the resulting IHashObject.
            this.Invoke<IHashObject>("Copy", new HashObject("obj", obj), onSuccess);
        }
        /// <summary>
        /// 追加销单补货单
        /// </summary>
        /// <param name="onSuccess"></param>
        public void AddDownLoadOrderBill(WebServiceSucceedEventHandler onSuccess) {
            // Sends an empty HashObject through the non-generic Invoke, so the call carries no
            // arguments and onSuccess gets no typed result.
            this.Invoke("AddDownLoadOrderBill", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 修改批单备注
        /// </summary>
        /// <param name="obj">包含主表ID(id)和批单备注(Comment)字段的HashObject对象</param>
        /// <param name="onSuccess"></param>
        public void EditComment(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
            // obj is nested under the key "obj", so the fields named in its param doc reach the
            // server inside that one object. The non-generic Invoke yields no typed reply.
            this.Invoke("EditComment", new HashObject("obj", obj), onSuccess);
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void DownLoadOrderBill(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            // data is nested under the key "data". Like EditComment, this uses the untyped Invoke
            // and handler, so no result value is delivered.
            this.Invoke("DownLoadOrderBill", new HashObject("data", data), onSuccess);
        }

        /// <summary>
        /// 存在审批流
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="stypeid"></param>
        /// <param name="onSuccess"></param>
		public void IsExistsAuditingFlow(string billtype, string stypeid,WebServiceSucceedEventHandler<int> onSuccess )
        {
            // billtype and stypeid are both sent as strings under their own keys, and the int
            // reply is typed for onSuccess.
            this.Invoke<int>("IsExistsAuditingFlow", new HashObject("billtype", billtype, "stypeid", stypeid), onSuccess);
        }

        /// <summary>
        /// 是否已存在审批单据
        /// </summary>
        /// <param name="onSuccess"></param>
		public void IsExistsAuditingBill(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess) {
            // Only billnumberid is sent, and the int reply is handed to onSuccess.
            this.Invoke<int>("IsExistsAuditingBill", new HashObject("billnumberid", billnumberid ), onSuccess);
        }
        /// <summary>
        /// 是否已存在审批单据
        /// </summary>
		public int IsExistsAuditingBill(string billnumberid) {
            // Return-value overload: it returns the same int that the callback overload passes to
            // its handler.
            return this.Invoke<int>("IsExistsAuditingBill", new HashObject("billnumberid", billnumberid));
        }

        /// <summary>
        /// 是否允许多批次发货
        /// </summary>
		public void IfMulKType(int billtype, WebServiceSucceedEventHandler<bool> onSuccess ){
            // Here billtype is an int, unlike the string billtype in IsExistsAuditingFlow and
            // checkBillTypeColModify, so it is sent as a number under the key "billtype". The bool
            // reply goes to onSuccess.
            this.Invoke<bool>("IfMulKType", new HashObject("billtype", billtype), onSuccess);
        }

        /// <summary>
        /// 检查修改表头字段——单据类型
        /// </summary>
		public void checkBillTypeColModify(string billtype, WebServiceSucceedEventHandler<bool> onSuccess) {
            // The string billtype is keyed "billtype", and the bool reply reaches onSuccess.
            this.Invoke<bool>("checkBillTypeColModify", new HashObject("billtype", billtype), onSuccess);
		}
        /// <summary>
        /// 检查修改表头字段——单据类型
        /// </summary>
        public bool checkBillTypeColModify(string billtype) {
            // Returns the bool from Invoke directly, using the same method name and key as the
            // callback overload.
            return this.Invoke<bool>("checkBillTypeColModify", new HashObject("billtype", billtype));
        }
		/// <summary>
        /// 是否被采购入库单引用
        /// </summary>
        public void IfUsedByBuyorderbill(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess ) {
            // billnumberid is keyed "billnumberid", and the bool reply is passed to onSuccess.
            this.Invoke<bool>("IfUsedByBuyorderbill", new HashObject("billnumberid", billnumberid), onSuccess);
        }
		/// <summary>
        /// 是否被采购入库单引用
        /// </summary>
        public bool IfUsedByBuyorderbill(string billnumberid) {
            // Makes the same request as the overload above, with the bool returned to the caller.
            return this.Invoke<bool>("IfUsedByBuyorderbill", new HashObject("billnumberid", billnumberid));
        }

        /// <summary>
        /// 单据打印次数加一
        /// </summary>
        /// <param name="billnumberids"></param>
        /// <param name="billtype"></param>
        /// <param name="onSuccess"></param>
        public void PrintCount(string billnumberids, string billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
            // billnumberids is sent as one string, not a list, together with billtype under its
            // own key. The reply is typed as IList for onSuccess.
            this.Invoke<IList>("PrintCount", new HashObject("billnumberids", billnumberids, "billtype", billtype), onSuccess);
        }
		
    }
	#endregion
}

namespace CarpaServer.PriceInfo.Proxy {
	#region PriceTrackBatchEdit
	/// <summary>
    ///  价格查询/跟踪批量编辑的网络服务代理类
  /// </summary>
    public class PriceTrackBatchEditServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="PriceTrackBatchEditServiceProxy"/>类的新实例。
        /// </summary>
        public PriceTrackBatchEditServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackBatchEditService.ajax") {

        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void SavePriceInfo(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The price record is nested under the key "obj", and "SavePriceInfo" answers with an
            // int delivered to onSuccess.
            this.Invoke<int>("SavePriceInfo", new HashObject("obj", obj), onSuccess);
        }

        /// <summary>
		/// 取最低折扣
        /// </summary>
        /// <param name="etypeid"></param>
        /// <param name="onSuccess"></param>
        public void GetMinDiscount(string etypeid, WebServiceSucceedEventHandler<decimal> onSuccess) {
            // etypeid is keyed "etypeid", and the reply is typed as decimal. This goes to
            // "GetMinDiscount" at this class's own service address, not to
            // GetMinDiscountByEmployee at the VipSpXxSetEdit address.
            this.Invoke<decimal>("GetMinDiscount", new HashObject("etypeid", etypeid), onSuccess);
        }
        /// <summary>
        /// 取最低折扣
        /// </summary>
        /// <param name="etypeid"></param>
        public decimal GetMinDiscount(string etypeid) {
            // Return-value form of the call above: it yields the decimal directly.
            return this.Invoke<decimal>("GetMinDiscount", new HashObject("etypeid", etypeid));
        }
    }
	#endregion
}

namespace CarpaServer.PriceInfo.Proxy {
    #region PmPriceInfoFilterInfo
    /// <summary>
    /// pmPriceInfoFilterInfo.aspx的网络服务代理类
    /// </summary>
    public class PmPriceInfoFilterInfoServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="PmPriceInfoFilterInfoServiceProxy"/>类的新实例。
        /// </summary>
        public PmPriceInfoFilterInfoServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoFilterInfoService.ajax") {

        }

		/// <summary>
        /// 取筛选符合要求的产品
        /// </summary>
        /// <param name="filterUsercode"></param>
        /// <param name="filterFullName"></param>
        /// <param name="filterEntryCode"></param>
        /// <param name="onSuccess"></param>
        public void GetSelectedPtypeID(string filterUsercode, string filterFullName, string filterEntryCode, WebServiceSucceedEventHandler<IList> onSuccess) {
            // All three filter strings are sent, each under a key that matches its parameter name.
            // The matching results come back typed as IList.
            this.Invoke<IList>("GetSelectedPtypeID", new HashObject("filterUsercode", filterUsercode, "filterFullName", filterFullName, "filterEntryCode", filterEntryCode), onSuccess);
        }
		/// <summary>
		/// 取筛选符合要求的产品
		/// </summary>
		/// <param name="filterUsercode"></param>
		/// <param name="filterFullName"></param>
		/// <param name="filterEntryCode"></param>
		public IList GetSelectedPtypeID(string filterUsercode, string filterFullName, string filterEntryCode) {
			// Return-value twin of the callback overload. Its key strings are identical, so both
			// overloads send the same three parameters to the server.
			return this.Invoke<IList>("GetSelectedPtypeID", new HashObject("filterUsercode", filterUsercode, "filterFullName", filterFullName, "filterEntryCode", filterEntryCode));
		}
    }
	#endregion
}

namespace CarpaServer.Repair.Proxy {
	#region WxJJInput
	/// <summary>
    /// wxJJInput.aspx的网络服务代理类
    /// </summary>
    public class WxJJInputServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="WxJJInputServiceProxy"/>类的新实例。
        /// </summary>
        public WxJJInputServiceProxy()
            : base("CarpaServer/CarpaServer.Repair.WxJJInputService.ajax") {

        }

    }
    #endregion
}

namespace CarpaServer.Serial.Proxy {
	#region LendSerialDealFilter
	/// <summary>
    /// lendSerialDealFilter.aspx的网络服务代理类
    /// </summary>
    public class LendSerialDealFilterServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="LendSerialDealFilterServiceProxy"/>类的新实例。
        /// </summary>
        public LendSerialDealFilterServiceProxy()
            : base("CarpaServer/CarpaServer.Serial.LendSerialDealFilterService.ajax") {

        }

    }
    #endregion
}

namespace CarpaServer.Service.Proxy {
    #region UserLoginTimeBase
    /// <summary>
    /// userLoginTimeBase.aspx的网络服务代理类
    /// </summary>
    public class UserLoginTimeBaseServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="UserLoginTimeBaseServiceProxy"/>类的新实例。
        /// </summary>
        public UserLoginTimeBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Service.UserLoginTimeBaseService.ajax") {

        }

    }
    #endregion

    #region StartOkGuide13
    /// <summary>
    /// startOkGuide13.aspx的网络服务代理类
    /// </summary>
    public class StartOkGuide13ServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="StartOkGuide13ServiceProxy"/>类的新实例。
        /// </summary>
        public StartOkGuide13ServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StartOkGuide13Service.ajax") {

        }

    }
    #endregion

    #region StartOkGuide10
    /// <summary>
    /// startOkGuide10.aspx的网络服务代理类
    /// </summary>
    public class StartOkGuide10ServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="StartOkGuide10ServiceProxy"/>类的新实例。
        /// </summary>
        public StartOkGuide10ServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StartOkGuide10Service.ajax") {

        }

    }
    #endregion

	#region LendSerialStart
	/// <summary>
    /// lendSerialStart.aspx的网络服务代理类
    /// </summary>
    public class LendSerialStartServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="LendSerialStartServiceProxy"/>类的新实例。
        /// </summary>
        public LendSerialStartServiceProxy()
            : base("CarpaServer/CarpaServer.Service.LendSerialStartService.ajax") {

        }

		/// <summary>
        /// 取数据集
        /// </summary>
        /// <param name="param"></param>
        /// <param name="onSuccess"></param>
        public void GetSerials(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The query parameters are nested under the single key "param", and the IList reply
            // goes to onSuccess.
            this.Invoke<IList>("GetSerials", new HashObject("param", param), onSuccess);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="listObj"></param>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void DelSerial(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // Sends the list under "listObj" and a separate object under "obj" in one request. The
            // IHashObject reply reaches onSuccess.
            this.Invoke<IHashObject>("DelSerial", new HashObject("listObj", listObj, "obj", obj), onSuccess);
        }

        /// <summary>
        /// 添加一个新的串号
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void AddSerial(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // One new record is nested under "obj", and the reply is typed as IHashObject for
            // onSuccess.
            this.Invoke<IHashObject>("AddSerial", new HashObject("obj", obj), onSuccess);
        }
        /// <summary>
        /// 根据传入的单据ID，串号，产品，获取物流待发单的信息。（用于物流商业流程启动）
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void AddMuiSerial(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // Has the same shape as AddSerial but calls "AddMuiSerial". obj is nested under the
            // key "obj", and the IHashObject reply reaches onSuccess.
            this.Invoke<IHashObject>("AddMuiSerial", new HashObject("obj", obj), onSuccess);
        }
    }
	#endregion
}

namespace CarpaServer.Stat.Proxy {
    #region EmployeeLiftSetBase
    /// <summary>
    /// employeelifesetBase.aspx的网络服务代理类
    /// </summary>
    public class EmployeeLiftSetBaseServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="EmployeeLiftSetBaseServiceProxy"/>类的新实例。
        /// </summary>
        public EmployeeLiftSetBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.EmployeeLiftSetBaseService.ajax") {

        }
        /// <summary>
        /// 删除批次生涯值设置记录
        /// </summary>
        /// <param name="obj">ID</param>
        /// <param name="onSuccess"></param>
        public void Del(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // obj, which carries the ID per its param doc, is nested under the key "obj". The
            // IHashObject reply reaches onSuccess.
            this.Invoke<IHashObject>("Del", new HashObject("obj", obj), onSuccess);
        }

    }
    #endregion
}

namespace CarpaServer.Stock.Proxy {
	#region VirtualStockStausList
	/// <summary>
	/// virtualStockStausList.aspx的网络服务代理类
	/// </summary>
	public class VirtualStockStausListServiceProxy : PageServiceProxy {
		/// <summary>
		/// 初始化<see cref="VirtualStockStausListServiceProxy"/>类的新实例。
		/// </summary>
		public VirtualStockStausListServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.VirtualStockStausListService.ajax") {

		}

		/// <summary>
		/// 判断产品类型是否使用了选件
		/// </summary>
		/// <param name="ptypeid">ptypeid</param>
		/// <param name="onSuccess"></param>
		public void judgePtypeIsUseCusItem(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			// ptypeid is keyed "ptypeid", and the bool reply is passed to onSuccess.
			this.Invoke<bool>("judgePtypeIsUseCusItem", new HashObject("ptypeid", ptypeid), onSuccess);
		}
		/// <summary>
		/// 判断产品类型是否使用了选件
		/// </summary>
		/// <param name="ptypeid">ptypeid</param>
		public bool judgePtypeIsUseCusItem(string ptypeid) {
			// Makes the same request as the callback overload, with the bool returned to the
			// caller.
			return this.Invoke<bool>("judgePtypeIsUseCusItem", new HashObject("ptypeid", ptypeid));
		}
        /// <summary>
        /// 重算草稿量
        /// </summary>
        /// <param name="onSuccess"></param>
        public void RecountDraftQty(WebServiceSucceedEventHandler<bool> onSuccess) {
            // Takes no arguments: an empty HashObject is sent, and the bool result is typed for
            // onSuccess.
            this.Invoke<bool>("RecountDraftQty", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 重算草稿量
        /// </summary>
        public bool RecountDraftQty() {
            // Return-value form of the argument-free recount: it returns the server's bool
            // directly.
            return this.Invoke<bool>("RecountDraftQty", new HashObject());
        }
        /// <summary>
        /// 重算审批量
        /// </summary>
        /// <param name="onSuccess"></param>
        public void RecountOrderQty(WebServiceSucceedEventHandler<bool> onSuccess) {
            // Follows the same empty-argument pattern as RecountDraftQty but calls
            // "RecountOrderQty". The bool reply goes to onSuccess.
            this.Invoke<bool>("RecountOrderQty", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 重算审批量
        /// </summary>
        public bool RecountOrderQty() {
            // Returns the bool from "RecountOrderQty" directly.
            return this.Invoke<bool>("RecountOrderQty", new HashObject());
        }
    }
	#endregion
}

namespace CarpaServer.Stock.Proxy {
    #region StockAlermAutoCaoGao
    /// <summary>
    /// stockAlermAutoCaoGao.aspx的网络服务代理类
    /// </summary>
    public class StockAlermAutoCaoGaoServiceProxy : PageServiceProxy {
        /// <summary>
        /// 初始化<see cref="StockAlermAutoCaoGaoServiceProxy"/>类的新实例。
        /// </summary>
        public StockAlermAutoCaoGaoServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAlermAutoCaoGaoService.ajax") {

        }

		/// <summary>
        /// 判断是否显示自动补货草稿
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <param name="onSuccess"></param>
        public void IfShowAutoCaoGao(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            // ktypeid is keyed "ktypeid", and the bool reply is typed for onSuccess.
            this.Invoke<bool>("IfShowAutoCaoGao", new HashObject("ktypeid", ktypeid), onSuccess);
        }
		/// <summary>
        /// 自动生成补货草稿
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <param name="onSuccess"></param>
		public void AutoCaoGao(string ktypeid, string usercode, string fullname, string flag, string bflag, string rtype, string chk, string numvalue, string etypeid, string ptypeid, string ktypeid1, int virtualstock,string unitType,WebServiceSucceedEventHandler<IList> onSuccess) {
			// Thirteen values are sent, each under a key spelled like its parameter. virtualstock
			// is sent as an int, while the other twelve are strings, and ktypeid and ktypeid1 are
			// separate keys. The key strings, not the C# parameter names, are what the server
			// receives. The IList reply goes to onSuccess.
			this.Invoke<IList>("AutoCaoGao", new HashObject("ktypeid", ktypeid, "usercode", usercode, "fullname", fullname, "flag", flag, "bflag", bflag, "rtype", rtype, "chk", chk, "numvalue", numvalue, "etypeid", etypeid, "ptypeid", ptypeid, "ktypeid1", ktypeid1, "virtualstock", virtualstock, "unitType", unitType), onSuccess);
        }
    }
    #endregion
}
