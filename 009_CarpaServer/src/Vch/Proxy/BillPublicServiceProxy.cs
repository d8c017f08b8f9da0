/*
 * Proxy that forwards bill-related lookups, identity checks, print data requests and a log call to
 * one remote service endpoint. Nearly every operation comes as a pair of overloads. One passes a
 * success handler to base.Invoke and returns nothing; the other returns the reply typed as bool,
 * int, IList or IHashObject. Each method packs its arguments into a HashObject built from two
 * parallel arrays, parameter names and values, and sends it with the operation name string. The
 * class keeps no state of its own beyond the endpoint path fixed in the constructor, and no call
 * needs another to run first.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Every member is a thin wrapper with no validation, defaulting or null checks. A null id or
    /// parameter object goes into the HashObject as it is, and the remote side decides what happens
    /// with it. To add an operation, copy an existing pair and keep three things aligned: the
    /// operation name string, the key array and the value array. The two arrays are matched by
    /// index, so their order must agree. Log is the exception to the pairing. It has only a
    /// callback form and uses the non-generic Invoke and handler, so it yields no typed result.
    /// </summary>
    public class BillPublicServiceProxy : WebServiceProxy
    {
        /// <summary>
        /// The relative path goes to the base constructor unchanged. Every Invoke in this class
        /// targets it, so one instance serves all the operations below, and changing the path moves
        /// all of them together. A mismatch with the served endpoint would break every call at
        /// once, not just one. Each operation name string below is only meaningful relative to this
        /// path.
        /// </summary>
        public BillPublicServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillPublicService.ajax") { }

        #region CheckBtypeIsUseLanvatoType条店是否使用独特的商品品牌定义方式。
		
		/// <summary>条店是否使用独特的商品品牌定义方式。</summary>
        public void CheckBtypeIsUseLanvatoType( string btypeid, WebServiceSucceedEventHandler<bool> onSuccess )
        {
		    // Callback form: the bool reply is handed to onSuccess through base.Invoke instead of
		    // being returned. The single key "btypeid" is what the request carries as the
		    // parameter name. The C# parameter could be renamed freely, but changing the key
		    // string changes what is sent. The casing is not uniform across this class: this
		    // operation uses lowercase "btypeid", while GetBtypePrintInfo and GetEmployeeInfo send
		    // "btypeId". Each key therefore has to be kept exactly as it appears in its own call.
		    base.Invoke<bool>("CheckBtypeIsUseLanvatoType", new HashObject( new string[] { "btypeid" },new object[] {btypeid}    ), onSuccess);
		}
		
		/// <summary>条店是否使用独特的商品品牌定义方式。</summary>
        public bool CheckBtypeIsUseLanvatoType( string btypeid )
        {
            // Returning form of the same operation: identical name and argument map, but the bool
            // comes back as the method's result. The two overloads each build their own
            // HashObject, so nothing ties them together. A change to the operation name or key in
            // one overload has to be repeated in the other, or the two forms will quietly send
            // different requests. The same holds for every pair in this class.
            return base.Invoke<bool>("CheckBtypeIsUseLanvatoType", new HashObject( new string[] { "btypeid" },new object[] {btypeid}    ));
		}
		
        #endregion
		
        #region getBillUrl
		
		/// <summary>
        /// 获取服务器单据保存相对路径。
		/// </summary>
        public void getBillUrl(WebServiceSucceedEventHandler<IList> onSuccess)
        { base.Invoke<IList>("getBillUrl", new HashObject(), onSuccess); }

        /// <summary>
        /// 获取服务器单据保存相对路径。
        /// </summary>
        public IList getBillUrl()
        { return base.Invoke<IList>("getBillUrl", new HashObject()); }

        #endregion

        #region GetPriceRulesOrder
		
		/// <summary>取指定类型的价格策略定义</summary>
        public void GetPriceRulesOrder(int PriceType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
		    // PriceType is an int and is boxed into the object array. The key keeps its capital P,
		    // and that exact string is sent as the parameter name. The reply is a whole
		    // IHashObject rather than a scalar, so callers read the fields they need from it by
		    // key. Nothing in this proxy checks the range of PriceType; any int, including zero or
		    // a negative value, is forwarded as given.
		    base.Invoke<IHashObject>("GetPriceRulesOrder", new HashObject( new string[] { "PriceType" },new object[] {PriceType}    ), onSuccess);
		}
		
		/// <summary>取指定类型的价格策略定义</summary>
        public IHashObject GetPriceRulesOrder(int PriceType)
        {
            // Returning form. For the same PriceType, say 2, both overloads send the identical
            // request {PriceType: 2} to GetPriceRulesOrder. They differ only in how the
            // IHashObject reply reaches the caller: here it is the method's return value, in the
            // other overload it is passed to onSuccess.
            return base.Invoke<IHashObject>("GetPriceRulesOrder", new HashObject( new string[] { "PriceType" },new object[] {PriceType}    ));
		}
		
        #endregion

        #region GetIsUnifiedPriority
		
		/// <summary>是否使用统一策略</summary>
        public void GetIsUnifiedPriority(WebServiceSucceedEventHandler<int> onSuccess)
        { base.Invoke<int>("GetIsUnifiedPriority", new HashObject(), onSuccess); }

        /// <summary>是否使用统一策略</summary>
        public int GetIsUnifiedPriority()
        { return base.Invoke<int>("GetIsUnifiedPriority", new HashObject()); }

        #endregion

        #region 获取单据相关
        #region GetBillBaseInfoIdentity
        /// <summary>
        /// 获取单据头部信息，通用方法。
        /// </summary>
        public void GetBillBaseInfoIdentity(string procedurename, IHashObject queryParams, IHashObject outqueryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBillBaseInfoIdentity", new HashObject(new string[] { "procedurename", "queryParams", "outqueryParams" }, new object[] { procedurename, queryParams, outqueryParams }), onSuccess); }

        /// <summary>
        /// 获取单据头部信息，通用方法。
        /// </summary>
        public IHashObject GetBillBaseInfoIdentity(string procedurename, IHashObject queryParams, IHashObject outqueryParams)
        { return base.Invoke<IHashObject>("GetBillBaseInfoIdentity", new HashObject(new string[] { "procedurename", "queryParams", "outqueryParams" }, new object[] { procedurename, queryParams, outqueryParams })); }
        #endregion
        #region 供应商
        #region GetBillEtypeIdentity
        /// <summary>
        /// 获取采购单供应商的唯一身份参数
        /// </summary>
        public void GetBillEtypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBillEtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取采购单供应商的唯一身份参数
        /// </summary>
        public IHashObject GetBillEtypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetBillEtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }
        #endregion
        #region GetAcAssetBusinessTypeIdentity
        /// <summary>
        /// 获取固定资产开票商的唯一身份参数
        /// </summary>
        public void GetAcAssetBusinessTypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetAcAssetBusinessTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取固定资产开票商的唯一身份参数
        /// </summary>
        public IHashObject GetAcAssetBusinessTypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetAcAssetBusinessTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion
        #region GetAssetCardIdentity
        /// <summary>
        /// 获取固定资产卡片的唯一身份参数
        /// </summary>
        public void GetAssetCardIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetAssetCardIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取固定资产卡片的唯一身份参数
        /// </summary>
        public IHashObject GetAssetCardIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetAssetCardIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion
        #endregion 供应商

        #region 商品相关
        #region GetPtypeIdentity
        /// <summary>
        /// 获取单据分录商品的唯一身份参数
        /// </summary>
        public void GetPtypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetPtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取单据分录商品的唯一身份参数
        /// </summary>
        public IHashObject GetPtypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetPtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion
        #region GetPtypeSimpleIdentity
        /// <summary>
        /// 获取单据分录商品的唯一身份参数(简化版,只返回商品的相关信息, 要详细信息用 GetPtypeIdentity)
        /// </summary>
        public void GetPtypeSimpleIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetPtypeSimpleIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取单据分录商品的唯一身份参数(简化版,只返回商品的相关信息, 要详细信息用 GetPtypeIdentity)
        /// </summary>
        public IHashObject GetPtypeSimpleIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetPtypeSimpleIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion
        #region GetBtypeIdentity
        /// <summary>
        /// 获取单据分录往来单位的唯一身份参数
        /// </summary>
        public void GetBtypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取单据分录往来单位的唯一身份参数
        /// </summary>
        public IHashObject GetBtypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetBtypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion
        #region getPypteCustomItemInfo
        /// <summary>
        /// 返回商品档案的自定义项结构
        /// </summary>
        public void getPypteCustomItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("getPypteCustomItemInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess); }

        /// <summary>
        /// Returning form of getPypteCustomItemInfo, taking the same single ptypeid key as the
        /// callback overload above. Like getBillUrl, the operation name begins in lower case, and
        /// it is sent exactly as written. Normalising its spelling or case to match the other
        /// method names would change which operation is requested. The same applies to the C#
        /// method name only if callers are updated too, since the string and the method name are
        /// independent.
        /// </summary>
        public IHashObject getPypteCustomItemInfo(string ptypeid)
        { return base.Invoke<IHashObject>("getPypteCustomItemInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid })); }

        #endregion
        #endregion

        #region GetBtypePrintInfo
        /// <summary>
        /// 获取往来单位给打印对象tPrintData的独立字段赋值
        /// </summary>
        public void GetBtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, new object[] { dealbtypeid, stypeId, cid, billnumberid, btypeId }), onSuccess); }

        /// <summary>
        /// 获取往来单位给打印对象tPrintData的独立字段赋值
        /// </summary>
        public IHashObject GetBtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId)
        { return base.Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, new object[] { dealbtypeid, stypeId, cid, billnumberid, btypeId })); }
        #endregion
        #region GetDealtypePrintInfo
        /// <summary>
        /// 获取交易类型给打印对象tPrintData的独立字段赋值
        /// </summary>
        public void GetDealtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetDealtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, new object[] { dealbtypeid, stypeId, cid, billnumberid, btypeId }), onSuccess); }

        /// <summary>
        /// 获取交易类型给打印对象tPrintData的独立字段赋值
        /// </summary>
        public IHashObject GetDealtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId)
        { return base.Invoke<IHashObject>("GetDealtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, new object[] { dealbtypeid, stypeId, cid, billnumberid, btypeId })); }
        #endregion

        #region getBillIndexInfo
        /// <summary>
        /// 获取单据余额表里的数据
        /// </summary>
        public void GetBillIndexInfo(string billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBillIndexInfo", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess); }

        /// <summary>
        /// 获取单据余额表里的数据
        /// </summary>
        public IHashObject GetBillIndexInfo(string billnumberid)
        { return base.Invoke<IHashObject>("GetBillIndexInfo", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid })); }
        #endregion
        #region IsEmployeeOper
        /// <summary>
        /// 用户是否可以操作受限制的部门
        /// </summary>
        public void IsEmployeeOper(string dtypeId, string UserId, WebServiceSucceedEventHandler<bool> onSuccess)
        {base.Invoke<bool>("IsEmployeeOper", new HashObject(new string[] { "dtypeId", "UserId" }, new object[] { dtypeId, UserId }), onSuccess); }

        /// <summary>
        /// 用户是否可以操作受限制的部门
        /// </summary>
        public bool IsEmployeeOper(string dtypeId, string UserId)
        { return base.Invoke<bool>("IsEmployeeOper", new HashObject(new string[] { "dtypeId", "UserId" }, new object[] { dtypeId, UserId })); }
        #endregion
        #region IsDepartmentDisable
        /// <summary>
        /// 该部门是否被禁用
        /// </summary>
        public void IsDepartmentDisable(string dtypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {base.Invoke<bool>("IsDepartmentDisable", new HashObject(new string[] { "dtypeId" }, new object[] { dtypeId }), onSuccess); }

        /// <summary>
        /// 该部门是否被禁用
        /// </summary>
        public bool IsDepartmentDisable(string dtypeId)
        { return base.Invoke<bool>("IsDepartmentDisable", new HashObject(new string[] { "dtypeId" }, new object[] { dtypeId })); }
        #endregion
        #region GetEmployeeInfo
        /// <summary>
        /// 如果是职员则获取其所属的部门ID和部门
        /// </summary>
        public void GetEmployeeInfo(string btypeId, string UserId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {base.Invoke<IHashObject>("GetEmployeeInfo", new HashObject(new string[] { "btypeId", "UserId" }, new object[] { btypeId, UserId }), onSuccess); }

        /// <summary>
        /// 如果是职员则获取其所属的部门ID和部门
        /// </summary>
        public IHashObject GetEmployeeInfo(string btypeId, string UserId)
        { return base.Invoke<IHashObject>("GetEmployeeInfo", new HashObject(new string[] { "btypeId", "UserId" }, new object[] { btypeId, UserId })); }
        #endregion
        #region IsEmployeeDisable
        /// <summary>
        /// 该职员是否被禁用
        /// </summary>
        public void IsEmployeeDisable(string btypeId, WebServiceSucceedEventHandler<bool> onSuccess)
        {base.Invoke<bool>("IsEmployeeDisable", new HashObject(new string[] { "btypeId" }, new object[] { btypeId }), onSuccess); }

        /// <summary>
        /// 该职员是否被禁用
        /// </summary>
        public bool IsEmployeeDisable(string btypeId)
        { return base.Invoke<bool>("IsEmployeeDisable", new HashObject(new string[] { "btypeId" }, new object[] { btypeId })); }
        #endregion
        #region GetWeighBeamSource
        /// <summary>
        /// 获取条码辅助代码
        /// </summary>
        public void GetWeighBeamSource(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetWeighBeamSource", new HashObject(), onSuccess); }

        /// <summary>
        /// 获取条码辅助代码
        /// </summary>
        public IHashObject GetWeighBeamSource()
        { return base.Invoke<IHashObject>("GetWeighBeamSource", new HashObject()); }

        #endregion

        #region BillIfReGetBillCode
        /// <summary>
        /// 判断自动生成编码时是否重新获取单据编码
        /// </summary>
        public void BillIfReGetBillCode(int billtype, string contrlName, WebServiceSucceedEventHandler<bool> onSuccess)
        {base.Invoke<bool>("BillIfReGetBillCode", new HashObject(new string[] { "billtype", "contrlName" }, new object[] { billtype, contrlName }), onSuccess); }

        /// <summary>
        /// 判断自动生成编码时是否重新获取单据编码
        /// </summary>
        public bool BillIfReGetBillCode(int billtype, string contrlName)
        { return base.Invoke<bool>("BillIfReGetBillCode", new HashObject(new string[] { "billtype", "contrlName" }, new object[] { billtype, contrlName })); }
        #endregion

        #region GetVipCzInfo
        /// <summary>
        /// 获取会员充值信息(返任带 帐户)
        /// </summary>
        public void GetVipCzInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetVipCzInfo", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取会员充值信息(返任带 帐户)
        /// </summary>
        public IHashObject GetVipCzInfo(IHashObject param)
        { return base.Invoke<IHashObject>("GetVipCzInfo", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion

        #region GetTowKCargo
        /// <summary>
        /// ERP订单管理机制。
        /// </summary>
        public void GetTowKCargo(IHashObject rowData, WebServiceSucceedEventHandler<IList> onSuccess)
        { base.Invoke<IList>("GetTowKCargo", new HashObject(new string[] { "rowData" }, new object[] { rowData }), onSuccess); }

        /// <summary>
        /// ERP订单管理机制。
        /// </summary>
        public IList GetTowKCargo(IHashObject rowData)
        { return base.Invoke<IList>("GetTowKCargo", new HashObject(new string[] { "rowData" }, new object[] { rowData })); }

        #endregion
        #region QueryCargoInfo
        /// <summary>
        /// ERP订单管理机制。
        /// </summary>
        public void QueryCargoInfo(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("QueryCargoInfo", new HashObject(new string[] { "info" }, new object[] { info }), onSuccess); }

        /// <summary>
        /// ERP订单管理机制。
        /// </summary>
        public IHashObject QueryCargoInfo(IHashObject info)
        { return base.Invoke<IHashObject>("QueryCargoInfo", new HashObject(new string[] { "info" }, new object[] { info })); }

        #endregion
        #region GetBillAuditingInfo1
        /// <summary>
        /// 返回单据审核，反审核所需信息
        /// </summary>
        public void GetBillAuditingInfo1(string billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBillAuditingInfo1", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess); }

        /// <summary>
        /// 返回单据审核，反审核所需信息
        /// </summary>
        public IHashObject GetBillAuditingInfo1(string billnumberid)
        { return base.Invoke<IHashObject>("GetBillAuditingInfo1", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid })); }

        #endregion
        #region GetBillAuditingInfo
        /// <summary>
        /// 返回单据审核，反审核所需信息
        /// </summary>
        public void GetBillAuditingInfo(string billnumberid, string billIndexType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBillAuditingInfo", new HashObject(new string[] { "billnumberid", "billIndexType" }, new object[] { billnumberid, billIndexType }), onSuccess); }

        /// <summary>
        /// 返回单据审核，反审核所需信息
        /// </summary>
        public IHashObject GetBillAuditingInfo(string billnumberid, string billIndexType)
        { return base.Invoke<IHashObject>("GetBillAuditingInfo", new HashObject(new string[] { "billnumberid", "billIndexType" }, new object[] { billnumberid, billIndexType })); }

        #endregion

        #region GetPosIdentity
        /// <summary>
        /// 获取仓位的唯一身份参数
        /// </summary>
        public void GetPosIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetPosIdentity", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }

        /// <summary>
        /// 获取仓位的唯一身份参数
        /// </summary>
        public IHashObject GetPosIdentity(IHashObject data)
        { return base.Invoke<IHashObject>("GetPosIdentity", new HashObject(new string[] { "data" }, new object[] { data })); }

        #endregion
        #region GetStypeIdentity
        /// <summary>
        /// 获取业务类型的唯一身份参数
        /// </summary>
        public void GetStypeIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetStypeIdentity", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }

        /// <summary>
        /// 获取业务类型的唯一身份参数
        /// </summary>
        public IHashObject GetStypeIdentity(IHashObject data)
        { return base.Invoke<IHashObject>("GetStypeIdentity", new HashObject(new string[] { "data" }, new object[] { data })); }

        #endregion

        #region GetVipIdentity
        /// <summary>
        /// 获取VIP的唯一身份参数
        /// </summary>
        public void GetVipIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetVipIdentity", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }

        /// <summary>
        /// 获取VIP的唯一身份参数
        /// </summary>
        public IHashObject GetVipIdentity(IHashObject data)
        { return base.Invoke<IHashObject>("GetVipIdentity", new HashObject(new string[] { "data" }, new object[] { data })); }

        #endregion 

        #region GetPtypeImage
        /// <summary>
        /// 获取商品图片
        /// </summary>
        public void GetPtypeImage(string ptype, WebServiceSucceedEventHandler<IList> onSuccess)
        { base.Invoke<IList>("GetPtypeImage", new HashObject(new string[] { "ptype" }, new object[] { ptype }), onSuccess); }

        /// <summary>
        /// 获取商品图片
        /// </summary>
        public IList GetPtypeImage(string ptype)
        { return base.Invoke<IList>("GetPtypeImage", new HashObject(new string[] { "ptype" }, new object[] { ptype })); }
        #endregion

        #region GetBtypeInfo
        /// <summary>
        /// 根据btypeid取往来单位
        /// </summary>
        public void GetBtypeInfo(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess); }

        /// <summary>
        /// 根据btypeid取往来单位
        /// </summary>
        public IHashObject GetBtypeInfo(string btypeid)
        { return base.Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[] { "btypeid" }, new object[] { btypeid })); }

        #endregion

        #region 商品组合

        #region GetCombinationPtype
        /// <summary>
        /// 拆分商品组合
        /// </summary>
        public void GetCombinationPtype(string ptype, bool isGridSelector, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Two arguments of different types go into one request: the string ptype and the bool
            // isGridSelector, which is boxed. The key array {"ptype","isGridSelector"} pairs with
            // the value array {ptype, isGridSelector} by position. Reordering only one of the
            // arrays would send the flag under the ptype key and the product value under the flag
            // key. The reply is a plain IList, so callers cast its elements themselves.
            base.Invoke<IList>("GetCombinationPtype", new HashObject(new string[] { "ptype", "isGridSelector" }, new object[] { ptype, isGridSelector }), onSuccess);
        }
        /// <summary>
        /// 拆分商品组合
        /// </summary>
        public IList GetCombinationPtype(string ptype, bool isGridSelector)
        {
            // Returning form with the same two-key map. For example, ptype "P1" with
            // isGridSelector false is sent as {ptype: "P1", isGridSelector: false}, and with true
            // only the flag value changes. Whatever list comes back is returned as is; this proxy
            // neither filters nor reshapes it.
            return base.Invoke<IList>("GetCombinationPtype", new HashObject(new string[] { "ptype", "isGridSelector" }, new object[] { ptype, isGridSelector }));
        }
        #endregion

        #endregion

        #region Coupon
        #region GetCouponTypeIdentity
        /// <summary>
        /// 获取优惠券的唯一身份参数
        /// </summary>
        public void GetCouponTypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetCouponTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取优惠券的唯一身份参数
        /// </summary>
        public IHashObject GetCouponTypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetCouponTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion

        #region GetLanvatoTypeIdentity
        /// <summary>
        /// 获取品牌类型的唯一身份参数
        /// </summary>
        public void GetLanvatoTypeIdentity(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetLanvatoTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess); }

        /// <summary>
        /// 获取品牌类型的唯一身份参数
        /// </summary>
        public IHashObject GetLanvatoTypeIdentity(IHashObject param)
        { return base.Invoke<IHashObject>("GetLanvatoTypeIdentity", new HashObject(new string[] { "param" }, new object[] { param })); }

        #endregion

        #region  GetExchangeCouponPtypeInfo兑换的优惠券商品.
		
		/// <summary>兑换的优惠券商品 </summary>
        public void GetExchangeCouponPtypeInfo(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess)
        {
		    // The caller's IHashObject is nested under the single key "param" rather than merged
		    // into the top-level map. The request therefore carries one object argument, and its
		    // inner keys are whatever the caller put there. The other lookups that take param or
		    // queryParams wrap their argument the same way. Unlike most of the coupon operations,
		    // this one's result is an IList rather than an IHashObject, so the handler type
		    // differs from its neighbours.
		    base.Invoke<IList>("GetExchangeCouponPtypeInfo", new HashObject( new string[] { "param" },new object[] {param}    ), onSuccess);
		}
		
		/// <summary>兑换的优惠券商品 </summary>
        public IList GetExchangeCouponPtypeInfo(IHashObject param)
        {
            // Returning form. The same param reference is placed into the request map, so the
            // entries it holds when this call is made are the ones that get sent. Both overloads
            // use the operation name "GetExchangeCouponPtypeInfo" and the key "param", and these
            // must stay identical for the two forms to request the same thing.
            return base.Invoke<IList>("GetExchangeCouponPtypeInfo", new HashObject( new string[] { "param" },new object[] {param}    ));
		}
		
        #endregion

        #region GetCouponCodeIdentity
        /// <summary>
        /// 获取优惠券序列号的唯一身份参数
        /// </summary>
        public void GetCouponCodeIdentity(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        { base.Invoke<IHashObject>("GetCouponCodeIdentity", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess); }

        /// <summary>
        /// 获取优惠券序列号的唯一身份参数
        /// </summary>
        public IHashObject GetCouponCodeIdentity(IHashObject queryParams)
        { return base.Invoke<IHashObject>("GetCouponCodeIdentity", new HashObject(new string[] { "queryParams" }, new object[] { queryParams })); }

        #endregion

        #region GetCouponCodes
        /// <summary>
        /// 获取优惠券序列号列表
        /// </summary>
        public void GetCouponCodes(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        { base.Invoke<IList>("GetCouponCodes", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess); }

        /// <summary>
        /// 获取优惠券序列号列表
        /// </summary>
        public IList GetCouponCodes(IHashObject queryParams)
        { return base.Invoke<IList>("GetCouponCodes", new HashObject(new string[] { "queryParams" }, new object[] { queryParams })); }

        #endregion
        #endregion
        #endregion

        #region Log
        /// <summary>
        /// 记录前台操作日志到数据库
        /// </summary>
        public void Log(object logmsg, string description, WebServiceSucceedEventHandler onSuccess)
        { base.Invoke("Log", new HashObject(new string[] { "logmsg", "description" }, new object[] { logmsg, description }), onSuccess); }
        #endregion
    }

}
