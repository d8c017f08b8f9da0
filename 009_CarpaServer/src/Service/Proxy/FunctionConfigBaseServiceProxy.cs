/*
 * 系统服务类
 * 设置功能选项
 * 全部读写服务器
 */

using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// Client proxy for the FunctionConfigBaseService endpoint. Most operations come in pairs: a
    /// callback overload hands the result to onSuccess, and a synchronous overload sends the
    /// identical operation name and HashObject and returns the result directly. Some operations
    /// exist only in callback form. Each method body is a single Invoke call. The string literal,
    /// not the C# method name, names the server operation, and the HashObject keys name its
    /// parameters, so renaming a method leaves the request unchanged.
    /// </summary>
    public class FunctionConfigBaseServiceProxy : Carpa.Net.PageServiceProxy {
        public FunctionConfigBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Service.FunctionConfigBaseService.ajax") {
        }
        /// <summary>
        /// 判断期初入库单中是否存在台账开关为开的数据
        /// </summary>
        public void GetStypeInitialled(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // No parameters are sent. The server's Boolean goes to onSuccess rather than being
            // returned, so callers continue inside the handler.
            base.Invoke<Boolean>("GetStypeInitialled", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form of the same query; the caller waits for the Boolean instead of
        /// supplying a handler.
        /// </summary>
        public  Boolean GetStypeInitialled() {
            return base.Invoke<Boolean>("GetStypeInitialled", new HashObject());
        }
        /// <summary>
        /// 修改帐期天数
        /// </summary>
        /// <param name="value">帐期天数</param>
        public void UpdateAccountsPeroid(Int32 value, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The day count travels as the single key 'value'. The Int32 is not range-checked
            // here, so zero or negative counts reach the server unchanged.
            base.Invoke<Boolean>("UpdateAccountsPeroid", new HashObject(new String[] { "value" }, new Object[] { value }), onSuccess, null);
        }
        /// <summary>
        /// Same request as above, returning the server's Boolean to the caller directly.
        /// </summary>
        public  Boolean UpdateAccountsPeroid(Int32 value) {
            return base.Invoke<Boolean>("UpdateAccountsPeroid", new HashObject(new String[] { "value" }, new Object[] { value }));
        }
        /// <summary>
        /// 判断是否存在盘点方案的信息
        /// </summary>
        public void IsNotExistsAppraisalInfo(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Only a callback form exists for this check, so a caller must take the answer through
            // onSuccess.
            base.Invoke<Boolean>("IsNotExistsAppraisalInfo", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 删除库存盘点单
        /// </summary>
        public void DeleteAppraisalBill(WebServiceSucceedEventHandler onSuccess) {
            // Uses the non-generic Invoke: no typed result is requested, and onSuccess is the
            // plain WebServiceSucceedEventHandler.
            base.Invoke("DeleteAppraisalBill", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous, result-less form; it has nothing to pass back once Invoke returns.
        /// </summary>
        public  void DeleteAppraisalBill() {
            base.Invoke("DeleteAppraisalBill", new HashObject());
        }
        /// <summary>
        /// 清除BillSerialInitDetail表，设备序列号初始化单
        /// </summary>
        public void ClearSerialInitInfo(WebServiceSucceedEventHandler<Int32> onSuccess) {
            // Typed as Int32 rather than Boolean, so the handler receives a number from the
            // server, not a yes/no flag.
            base.Invoke<Int32>("ClearSerialInitInfo", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form returning that Int32 directly.
        /// </summary>
        public  Int32 ClearSerialInitInfo() {
            return base.Invoke<Int32>("ClearSerialInitInfo", new HashObject());
        }
        /// <summary>
        /// 清删除库存序列号信息BillSerialRelation
        /// </summary>
        public void ClearSerialRelation(WebServiceSucceedEventHandler onSuccess) {
            // Sends no arguments and requests no typed result, in the same shape as
            // DeleteAppraisalBill.
            base.Invoke("ClearSerialRelation", new HashObject(), onSuccess, null);
        }
        public  void ClearSerialRelation() {
            base.Invoke("ClearSerialRelation", new HashObject());
        }
        /// <summary>
        /// 清除ptype的成本价
        /// </summary>
        public void ClearCostPrice(WebServiceSucceedEventHandler onSuccess) {
            // Another argument-less, result-less operation; callers learn only that the call
            // completed.
            base.Invoke("ClearCostPrice", new HashObject(), onSuccess, null);
        }
        public  void ClearCostPrice() {
            base.Invoke("ClearCostPrice", new HashObject());
        }
        /// <summary>
        /// 台账体系独立核算开关
        /// </summary>
        public void StypeIndependentOpenConfig(Int32 ischeck, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // The switch state travels as an Int32 under 'ischeck'. For example,
            // StypeIndependentOpenConfig(1, cb) sends { ischeck: 1 } and passes the server's Int32
            // reply to cb.
            base.Invoke<Int32>("StypeIndependentOpenConfig", new HashObject(new String[] { "ischeck" }, new Object[] { ischeck }), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form with the same 'ischeck' payload, returning the Int32 reply.
        /// </summary>
        public  Int32 StypeIndependentOpenConfig(Int32 ischeck) {
            return base.Invoke<Int32>("StypeIndependentOpenConfig", new HashObject(new String[] { "ischeck" }, new Object[] { ischeck }));
        }
        /// <summary>
        /// 独立核算开关变化的时候，修改ptype里的IndependentOutPrice字段
        /// </summary>
        public void ChangeIndependentOutPrice(WebServiceSucceedEventHandler<System.String> onSuccess) {
            // Requests a String from the server, unlike the Boolean and Int32 checks around it. No
            // arguments are sent.
            base.Invoke<System.String>("ChangeIndependentOutPrice", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form returning that String directly.
        /// </summary>
        public  System.String ChangeIndependentOutPrice() {
            return base.Invoke<System.String>("ChangeIndependentOutPrice", new HashObject());
        }
        /// <summary>
        /// 清除PtypeUse商品表
        /// </summary>
        public void ClearPtypeUseGoodsNum(WebServiceSucceedEventHandler onSuccess) {
            // Argument-less and result-less, with a synchronous twin below.
            base.Invoke("ClearPtypeUseGoodsNum", new HashObject(), onSuccess, null);
        }
        public  void ClearPtypeUseGoodsNum() {
            base.Invoke("ClearPtypeUseGoodsNum", new HashObject());
        }
        /// <summary>
        /// 清除期初借入明细表缓存
        /// </summary>
        public void ClearInitLendSerial(WebServiceSucceedEventHandler onSuccess) {
            // Same shape as ClearPtypeUseGoodsNum: nothing is sent and no typed result comes back.
            base.Invoke("ClearInitLendSerial", new HashObject(), onSuccess, null);
        }
        public  void ClearInitLendSerial() {
            base.Invoke("ClearInitLendSerial", new HashObject());
        }
        /// <summary>
        /// 更改进销存核算方式的时候，修改ptype里的CostAlgorithm字段
        /// </summary>
        public void ChangeCostAlgorithm(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
            // The caller-built IHashObject is nested whole under the key 'obj', so its own keys
            // are what the server reads. This proxy adds or checks nothing inside it.
            base.Invoke("ChangeCostAlgorithm", new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form with the same nested 'obj' payload.
        /// </summary>
        public  void ChangeCostAlgorithm(IHashObject obj) {
            base.Invoke("ChangeCostAlgorithm", new HashObject(new String[] { "obj" }, new Object[] { obj }));
        }
        /// <summary>
        /// 判断是否开启了台账模式功能 
        /// </summary>
        /// <returns>是否开启台账模式功能</returns>
        public void GetAccountStypeIsUse(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // An argument-less Boolean check; its synchronous twin follows.
            base.Invoke<Boolean>("GetAccountStypeIsUse", new HashObject(), onSuccess, null);
        }
        public  Boolean GetAccountStypeIsUse() {
            return base.Invoke<Boolean>("GetAccountStypeIsUse", new HashObject());
        }
        /// <summary>
        /// 期初固定资产初始化数量
        /// </summary>
        /// <returns>固定资产初始化数量</returns>
        public void GetAssetsCardsCount(WebServiceSucceedEventHandler<Int32> onSuccess) {
            // The count arrives in the handler as an Int32; the overload below returns it
            // directly.
            base.Invoke<Int32>("GetAssetsCardsCount", new HashObject(), onSuccess, null);
        }
        public  Int32 GetAssetsCardsCount() {
            return base.Invoke<Int32>("GetAssetsCardsCount", new HashObject());
        }
        /// <summary>
        /// 判断作废盘点调整单、报损单、其他出库单、调拨单 单据日期是否对账
        /// </summary>
        /// <param name="flag">flag 1 作废盘点单 2.作废报损单 3.作废其他出入库单，4，作废调拨单 </param>
        public void GetCancelCheckLimit(Int32 flag, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // The flag is sent as given under 'flag'. Nothing here limits it to the listed values,
            // so any other Int32 also reaches the server. Only a callback form exists.
            base.Invoke<Int32>("GetCancelCheckLimit", new HashObject(new String[] { "flag" }, new Object[] { flag }), onSuccess, null);
        }
        /// <summary>
        /// 判断提示无法作废单据日期对账的时候是POS还是进销存对账日期不能删除
        /// </summary>
        public void GetPosOrWeCheck(String database, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The database name is sent as a String under 'database'. A null or empty value is
            // passed through without any check here.
            base.Invoke<Boolean>("GetPosOrWeCheck", new HashObject(new String[] { "database" }, new Object[] { database }), onSuccess, null);
        }
        public  Boolean GetPosOrWeCheck(String database) {
            return base.Invoke<Boolean>("GetPosOrWeCheck", new HashObject(new String[] { "database" }, new Object[] { database }));
        }
        /// <summary>
        /// 判断是否启用了POS
        /// </summary>
        public void GetIsEnabledPos(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // GetIsEnabledPos, GetPosEnable and GetPosIsStart are three distinct server
            // operations, each sent under its own name string.
            base.Invoke<Boolean>("GetIsEnabledPos", new HashObject(), onSuccess, null);
        }
        public  Boolean GetIsEnabledPos() {
            return base.Invoke<Boolean>("GetIsEnabledPos", new HashObject());
        }
        /// <summary>
        /// 判断库存是否有数据
        /// </summary>
        public void GetGoodsStocksData(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // GetGoodsStocksData and GetGoodsStocksTotal both take no arguments and return
            // Boolean, but they call separate server operations.
            base.Invoke<Boolean>("GetGoodsStocksData", new HashObject(), onSuccess, null);
        }
        public  Boolean GetGoodsStocksData() {
            return base.Invoke<Boolean>("GetGoodsStocksData", new HashObject());
        }
        /// <summary>
        /// 库存总数量为0即没数据
        /// </summary>
        public void GetGoodsStocksTotal(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The Boolean reply goes to onSuccess; the synchronous form follows.
            base.Invoke<Boolean>("GetGoodsStocksTotal", new HashObject(), onSuccess, null);
        }
        public  Boolean GetGoodsStocksTotal() {
            return base.Invoke<Boolean>("GetGoodsStocksTotal", new HashObject());
        }
        /// <summary>
        /// 库存总占用量为0即没数据
        /// </summary>
        public void checkGoodsStocksLockQty(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The operation string keeps the lower-case spelling 'checkGoodsStocksLockQty'. A
            // rename of the C# method must leave the literal as it is, or the request will carry a
            // different name.
            base.Invoke<Boolean>("checkGoodsStocksLockQty", new HashObject(), onSuccess, null);
        }
        public  Boolean checkGoodsStocksLockQty() {
            return base.Invoke<Boolean>("checkGoodsStocksLockQty", new HashObject());
        }
        /// <summary>
        /// 数字配置信息
        /// </summary>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            // Save and SaveDigitConfiguration both wrap their argument under 'data', but they call
            // different server operations. Save has no synchronous form.
            base.Invoke("Save", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
        }
        /// <summary>
        /// 保存数字配置信息
        /// </summary>
        public void SaveDigitConfiguration(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            // The caller's IHashObject is nested under 'data' exactly as passed.
            base.Invoke("SaveDigitConfiguration", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
        }
        public  void SaveDigitConfiguration(IHashObject data) {
            base.Invoke("SaveDigitConfiguration", new HashObject(new String[] { "data" }, new Object[] { data }));
        }
        /// <summary>
        /// 判断如果修改了数量与金额的小数位数，判断小数位数是增加还是减少
        /// </summary>
        public void CheckIsChangeDigit(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The reply is an IHashObject, so one result can carry several named values rather
            // than a single flag.
            base.Invoke<IHashObject>("CheckIsChangeDigit", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form returning that IHashObject.
        /// </summary>
        public  IHashObject CheckIsChangeDigit() {
            return base.Invoke<IHashObject>("CheckIsChangeDigit", new HashObject());
        }
        /// <summary>
        /// 判断注册表中是否有UsePwdControl
        /// </summary>
        public void CheckRegeditKey(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // An argument-less Boolean query; the synchronous twin is below.
            base.Invoke<Boolean>("CheckRegeditKey", new HashObject(), onSuccess, null);
        }
        public  Boolean CheckRegeditKey() {
            return base.Invoke<Boolean>("CheckRegeditKey", new HashObject());
        }
        /// <summary>
        /// 货位启用或者是赠品启用
        /// </summary>
        public void GetMngcargospacOrFreeitemCheck(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Each of the next checks sends an empty HashObject and expects a Boolean.
            base.Invoke<Boolean>("GetMngcargospacOrFreeitemCheck", new HashObject(), onSuccess, null);
        }
        public  Boolean GetMngcargospacOrFreeitemCheck() {
            return base.Invoke<Boolean>("GetMngcargospacOrFreeitemCheck", new HashObject());
        }
        /// <summary>
        /// 序列号启用
        /// </summary>
        public void GetifuseentrycodeextCheck(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            base.Invoke<Boolean>("GetifuseentrycodeextCheck", new HashObject(), onSuccess, null);
        }
        public  Boolean GetifuseentrycodeextCheck() {
            return base.Invoke<Boolean>("GetifuseentrycodeextCheck", new HashObject());
        }
        /// <summary>
        /// 判断Pos机的启用情况
        /// </summary>
        public void GetPosEnable(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Boolean reply, in contrast to GetPosIsStart, which asks for an Int32.
            base.Invoke<Boolean>("GetPosEnable", new HashObject(), onSuccess, null);
        }
        public  Boolean GetPosEnable() {
            return base.Invoke<Boolean>("GetPosEnable", new HashObject());
        }
        /// <summary>
        /// 更新 sys.GvParam配置释放
        /// </summary>
        public void UpdatePtype(WebServiceSucceedEventHandler onSuccess) {
            // Callback-only and result-less; nothing is sent.
            base.Invoke("UpdatePtype", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 得到pos机器是否启用的信息
        /// </summary>
        public void GetPosIsStart(WebServiceSucceedEventHandler<Int32> onSuccess) {
            // Int32 reply, whereas GetPosEnable and GetIsEnabledPos return Boolean.
            base.Invoke<Int32>("GetPosIsStart", new HashObject(), onSuccess, null);
        }
        public  Int32 GetPosIsStart() {
            return base.Invoke<Int32>("GetPosIsStart", new HashObject());
        }
        /// <summary>
        /// 修改 sys.GvParam中的配置信息
        /// </summary>
        public void UpdatePosIsStart(WebServiceSucceedEventHandler onSuccess) {
            // Sends nothing and expects no typed result; it is paired with the synchronous
            // UpdatePosIsStart below.
            base.Invoke("UpdatePosIsStart", new HashObject(), onSuccess, null);
        }
        public  void UpdatePosIsStart() {
            base.Invoke("UpdatePosIsStart", new HashObject());
        }
        /// <summary>
        /// 清除固定资产初始化
        /// </summary>
        public void AssetsChangeCheck(WebServiceSucceedEventHandler<IList> onSuccess) {
            // Requests an IList through the handler and exists only in callback form.
            base.Invoke<IList>("AssetsChangeCheck", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 修改po条码管理
        /// </summary>
        public void StypeSaleralation(WebServiceSucceedEventHandler<IList> onSuccess) {
            // Also callback-only with an IList reply, so results come as a collection.
            base.Invoke<IList>("StypeSaleralation", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 如果存在固定资产初始化的信息
        /// </summary>
        public void ifAssetsInit(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The operation string is 'ifAssetsInit' with a lower-case first letter, and the
            // server is asked for exactly that name.
            base.Invoke<Boolean>("ifAssetsInit", new HashObject(), onSuccess, null);
        }
        public  Boolean ifAssetsInit() {
            return base.Invoke<Boolean>("ifAssetsInit", new HashObject());
        }
        /// <summary>
        /// 固定资产是否被初始化
        /// </summary>
        public void isStypeInit(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Lower-case 'isStypeInit' is likewise sent verbatim as the operation name.
            base.Invoke<Boolean>("isStypeInit", new HashObject(), onSuccess, null);
        }
        public  Boolean isStypeInit() {
            return base.Invoke<Boolean>("isStypeInit", new HashObject());
        }
        /// <summary>
        /// 第一个使用期初期还相同
        /// </summary>
        public void isStypePeriodIdentical(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback-only Boolean check with no arguments.
            base.Invoke<Boolean>("isStypePeriodIdentical", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 删除含有初始化的信息
        /// </summary>
        public void deleteInitData(Int32 flag, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The flag goes as an Int32 under 'flag' and a Boolean comes back, unlike
            // GetCancelCheckLimit, whose reply is a number.
            base.Invoke<Boolean>("deleteInitData", new HashObject(new String[] { "flag" }, new Object[] { flag }), onSuccess, null);
        }
        /// <summary>
        /// 修改期初固定资产
        /// </summary>
        public void UpdateSysDataAssets(Int32 type, WebServiceSucceedEventHandler onSuccess) {
            // 'type' is the only key sent, and no typed reply is requested.
            base.Invoke("UpdateSysDataAssets", new HashObject(new String[] { "type" }, new Object[] { type }), onSuccess, null);
        }
        public  void UpdateSysDataAssets(Int32 type) {
            base.Invoke("UpdateSysDataAssets", new HashObject(new String[] { "type" }, new Object[] { type }));
        }
        /// <summary>
        /// 判断是否已经存在了固定资产初始化信息
        /// </summary>
        public void IsExistsGDZCInit(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Callback-only, argument-less Boolean query.
            base.Invoke<Boolean>("IsExistsGDZCInit", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 判断是否已经存在此类型，存在就删除此数据
        /// </summary>
        public void IsExistsAtypeId(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Sends nothing, so the server alone decides which record the check applies to.
            base.Invoke<Boolean>("IsExistsAtypeId", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 删掉盘点单的案左右 数据
        /// </summary>
        public void DeletePhysicalsStockData(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Boolean reply through onSuccess only; there is no synchronous form.
            base.Invoke<Boolean>("DeletePhysicalsStockData", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 清空所有批次作废数据
        /// </summary>
        public void InvaildAllBuyIndateData(WebServiceSucceedEventHandler onSuccess) {
            // Argument-less and result-less, with a synchronous twin below.
            base.Invoke("InvaildAllBuyIndateData", new HashObject(), onSuccess, null);
        }
        public  void InvaildAllBuyIndateData() {
            base.Invoke("InvaildAllBuyIndateData", new HashObject());
        }
        /// <summary>
        /// 把累计的数据清0
        /// </summary>
        public void AccountingTypaCancel(WebServiceSucceedEventHandler onSuccess) {
            // Same shape as InvaildAllBuyIndateData: no arguments and no typed result.
            base.Invoke("AccountingTypaCancel", new HashObject(), onSuccess, null);
        }
        public  void AccountingTypaCancel() {
            base.Invoke("AccountingTypaCancel", new HashObject());
        }
        /// <summary>
        /// 判断单据是否古欧伊使用核算项目明细账
        /// </summary>
        public void GetJudgeUseLanvatoTypeBillData(Int32 type, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // 'type' goes as an Int32 and an Int32 comes back. For example,
            // GetJudgeUseLanvatoTypeBillData(2, cb) sends { type: 2 } and passes the server's
            // number to cb.
            base.Invoke<Int32>("GetJudgeUseLanvatoTypeBillData", new HashObject(new String[] { "type" }, new Object[] { type }), onSuccess, null);
        }
        public  Int32 GetJudgeUseLanvatoTypeBillData(Int32 type) {
            return base.Invoke<Int32>("GetJudgeUseLanvatoTypeBillData", new HashObject(new String[] { "type" }, new Object[] { type }));
        }
        /// <summary>
        /// 判断订货或者送货单有无单据
        /// </summary>
        public void IsExistsDeliveryBill(Boolean check, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The Boolean 'check' is sent as is, and an IList comes back, so the answer is a
            // collection rather than a yes/no.
            base.Invoke<IList>("IsExistsDeliveryBill", new HashObject(new String[] { "check" }, new Object[] { check }), onSuccess, null);
        }
        /// <summary>
        /// Synchronous form returning that IList directly.
        /// </summary>
        public  IList IsExistsDeliveryBill(Boolean check) {
            return base.Invoke<IList>("IsExistsDeliveryBill", new HashObject(new String[] { "check" }, new Object[] { check }));
        }
    }
}
