/*
 * Client-side proxy that sends delivery-bill operations through its base class using one fixed
 * service path, plus a plain settings model for price field names. Every proxy method builds a
 * HashObject from an array of key strings and a matching list of argument values. It then passes
 * the operation name and that object to the inherited Invoke. Most operations come in pairs: an
 * async overload that takes a typed success callback and passes null as the last Invoke argument,
 * and a sync overload that returns Invoke's typed result. The proxy declares no fields of its own,
 * so each call stands alone.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 送货单服务。
    /// </summary>
    public class SendPtypeBillServiceProxy : GoodsBillServiceProxy, ISaleFormService
    {
        /// <summary>
        /// All operations in this class share this one path string, which is handed to the base
        /// class once at construction; changing it affects every method below at the same time.
        /// </summary>
        public SendPtypeBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.SendPtypeBillService.ajax")
        {

        }

        /// <summary>
        /// 异步调用-判断是否校验账户
        /// </summary>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The operation takes no arguments, so an empty HashObject is passed. The last
            // argument is null in this and every other async overload here.
            Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// 同步调用-判断是否校验账户
        /// </summary>
        /// <returns>成功返回的数据。</returns>
        public bool IfValidateAccount()
        {
            // Uses the same operation name and empty argument object as the async overload, but
            // the bool comes back as the return value. If the operation name changes, both
            // overloads must change together.
            return Invoke<bool>("IfValidateAccount", new HashObject());
        }

        /// <summary>
        /// 异步调用-根据预零售类别、配送类别获取中分销商配送信息
        /// </summary>
        /// <param name="queryParams">获取类型。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetRealSerList(IHashObject queryParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // The whole queryParams object is nested as one value under the single key
            // queryParams; it is not merged key by key into the request object.
            Invoke<System.Collections.IList>("GetRealSerList", new HashObject(new[] { "queryParams" }, queryParams), onSuccess, null);
        }
        /// <summary>
        /// 异步调用-根据往来单位获取
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void getConInfo(string btypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // The lower-case operation name is sent exactly as written. The string, not the C#
            // method name, is what names the operation.
            Invoke<Carpa.Collections.IHashObject>("getConInfo", new HashObject(new[] { "btypeid" }, btypeid), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-根据往来单位获取送货单应收应付总和。
        /// </summary>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="stypeid">单据类型。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetYSYFTotal(string btypeid, string stypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Keys and values are paired by position, btypeid first and then stypeid. Swapping the
            // two string arguments would still compile but would send each id under the other key.
            Invoke<Carpa.Collections.IHashObject>("GetYSYFTotal", new HashObject(new[] { "btypeid", "stypeid" }, btypeid, stypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-根据往来单位获取送货单应收应付总和。
        /// </summary>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="stypeid">单据类型。</param>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject GetYSYFTotal(string btypeid, string stypeid)
        {
            return Invoke<Carpa.Collections.IHashObject>("GetYSYFTotal", new HashObject(new[] { "btypeid", "stypeid" }, btypeid, stypeid));
        }

        /// <summary>
        /// 异步调用-根据往来单位获取是否开启往来限额管理。
        /// </summary>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="stypeid">单据类型。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void JudgeCredit(string btypeid, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The result is an int rather than a bool, so the callback receives whatever number
            // the service returns. It uses the same key layout as GetYSYFTotal.
            Invoke<int>("JudgeCredit", new HashObject(new[] { "btypeid", "stypeid" }, btypeid, stypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-根据往来单位获取是否开启往来限额管理。
        /// </summary>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="stypeid">单据类型。</param>
        /// <returns>成功返回的数据。</returns>
        public int JudgeCredit(string btypeid, string stypeid)
        {
            // Synchronous twin of the async JudgeCredit above, with identical keys in the same
            // order.
            return Invoke<int>("JudgeCredit", new HashObject(new[] { "btypeid", "stypeid" }, btypeid, stypeid));
        }

        /// <summary>
        /// 异步调用-判断订单ID是否已经存在送货单内。
        /// </summary>
        /// <param name="orderids">订单ID。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // orderids is sent as one string value, not as a list. The result is a non-generic
            // IList, so callers must cast each element themselves.
            Invoke<System.Collections.IList>("GetOrderBillExistsId", new HashObject(new[] { "orderids" }, orderids), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-判断订单ID是否已经存在送货单内。
        /// </summary>
        /// <param name="orderids">订单ID。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Collections.IList GetOrderBillExistsId(string orderids)
        {
            return Invoke<System.Collections.IList>("GetOrderBillExistsId", new HashObject(new[] { "orderids" }, orderids));
        }
        /// <summary>
        /// 异步调用-根据仓库主键，单据类型获取仓库最大负库存，负责人等信息。
        /// </summary>
        /// <param name="typeid">仓库主键。</param>
        /// <param name="billtype">单据类型。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Mixes value types in one request: typeid and contrlName are strings, while billtype
            // is an int. The three keys must stay in the same order as the three values. Only an
            // async form exists for this operation.
            Invoke<Carpa.Collections.IHashObject>("GetKtypeInfo", new HashObject(new[] { "typeid", "billtype", "contrlName" }, typeid, billtype, contrlName), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-根据经手人主键获取当前经手人信息。
        /// </summary>
        /// <param name="typeid">经手人主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetBtypeInfo(string typeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Sends only typeid. GetBtypeInfoObj further down uses the same key but a different
            // operation name.
            Invoke<Carpa.Collections.IHashObject>("GetBtypeInfo", new HashObject(new[] { "typeid" }, typeid), onSuccess, null);
        }


        /// <summary>
        /// 异步调用-读取修改装入数据。
        /// </summary>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
        {
            // Uses the non-generic Invoke and handler, so no typed result is delivered. The
            // request carries no arguments.
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-获取动态库名和编码前缀
        /// </summary>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            // Both dbName and etypeid go out as strings, and a single string comes back.
            Invoke<System.String>("GetBaseFullName", new HashObject(new[] { "dbName", "etypeid" }, dbName, etypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-获取动态库名和编码前缀
        /// </summary>
        /// <returns>成功返回的数据。</returns>
        public System.String GetBaseFullName(string dbName, string etypeid)
        {
            return Invoke<System.String>("GetBaseFullName", new HashObject(new[] { "dbName", "etypeid" }, dbName, etypeid));
        }

        /// <summary>
        /// 异步调用-自动装入订单单据。
        /// </summary>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void DiyOrderBill(string billnumberid, string userid, string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Three keys and three values in matching order: billnumberid, userid, stypeid. The
            // sync overload below repeats this list, so any added argument must be added to both.
            Invoke<System.Collections.IList>("DiyOrderBill", new HashObject(new[] { "billnumberid", "userid", "stypeid" }, billnumberid, userid, stypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-自动装入订单单据。
        /// </summary>
        /// <returns>成功返回的数据。</returns>
        public System.Collections.IList DiyOrderBill(string billnumberid, string userid, string stypeid)
        {
            return Invoke<System.Collections.IList>("DiyOrderBill", new HashObject(new[] { "billnumberid", "userid", "stypeid" }, billnumberid, userid, stypeid));
        }

        /// <summary>
        /// 异步调用-载出订单单据。
        /// </summary>
        /// <param name="data">订单集合。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void LoadOrderBill(System.Collections.IList data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // The caller's list is placed as one value under the key data and is passed on without
            // being inspected here.
            Invoke<System.Collections.IList>("LoadOrderBill", new HashObject(new[] { "data" }, data), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-载出订单送出转销售时，重新取单据头单据编码。
        /// </summary>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void SaleLoadOrderReGetBillCode(Carpa.Collections.IHashObject bill, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // A whole bill header object goes out under the key bill, and a header object comes
            // back. The sync overload below does the same.
            Invoke<Carpa.Collections.IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new[] { "bill" }, bill), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-载出订单送出转销售时，重新取单据头单据编码。
        /// </summary>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject SaleLoadOrderReGetBillCode(Carpa.Collections.IHashObject bill)
        {
            return Invoke<Carpa.Collections.IHashObject>("SaleLoadOrderReGetBillCode", new HashObject(new[] { "bill" }, bill));
        }

        /// <summary>
        /// 异步调用-实时判断商品在指定仓库中是否存在库存数据。
        /// </summary>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="ktypeid">仓库主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void ExistsGoodsStocksPtype(string ptypeid, string ktypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The answer is an int, not a bool. The key order is ptypeid then ktypeid, matching
            // the argument order.
            Invoke<int>("ExistsGoodsStocksPtype", new HashObject(new[] { "ptypeid", "ktypeid" }, ptypeid, ktypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-实时判断商品在指定仓库中是否存在库存数据。
        /// </summary>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="ktypeid">仓库主键。</param>
        /// <returns>成功返回的数据。</returns>
        public int ExistsGoodsStocksPtype(string ptypeid, string ktypeid)
        {
            return Invoke<int>("ExistsGoodsStocksPtype", new HashObject(new[] { "ptypeid", "ktypeid" }, ptypeid, ktypeid));
        }

        /// <summary>
        /// 异步调用-进行扫描等查单据时查出预零售类别、往来单位、仓库的信息，以及取得查询单据头部的单据日期（取最早单据的日期）
        /// </summary>
        /// <param name="stypeid">单据类型。</param>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="strqty">查询数量。</param>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="ktypeid">仓库主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, decimal total, System.Collections.IList billDetails, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // This is the widest request here: seven keys paired by position with seven values of
            // mixed types, with strqty as a string, total as a decimal and billDetails as a list.
            // The sync overload repeats the same arrays, so editing one without the other would
            // make the two calls send different requests.
            Invoke<Carpa.Collections.IHashObject>("QueryBillInfo", new HashObject(new[] { "stypeid", "ptypeid", "strqty", "btypeid", "ktypeid", "total", "billDetails" }, stypeid, ptypeid, strqty, btypeid, ktypeid, total, billDetails), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-进行扫描等查单据时查出预零售类别、往来单位、仓库的信息，以及取得查询单据头部的单据日期（取最早单据的日期）
        /// </summary>
        /// <param name="stypeid">单据类型。</param>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="strqty">查询数量。</param>
        /// <param name="btypeid">往来单位主键。</param>
        /// <param name="ktypeid">仓库主键。</param>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, decimal total, System.Collections.IList billDetails)
        {
            return Invoke<Carpa.Collections.IHashObject>("QueryBillInfo", new HashObject(new[] { "stypeid", "ptypeid", "strqty", "btypeid", "ktypeid", "total", "billDetails" }, stypeid, ptypeid, strqty, btypeid, ktypeid, total, billDetails));
        }

        /// <summary>
        /// 异步调用-根据经手人主键获取客户所有数据。
        /// </summary>
        /// <param name="typeid">经手人主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetBtypeInfoObj(string typeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Uses the same key as GetBtypeInfo but a different operation name, so the two are
            // separate calls even though the argument is identical.
            Invoke<Carpa.Collections.IHashObject>("GetBtypeInfoObj", new HashObject(new[] { "typeid" }, typeid), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-判断系统配送后进来的是否是系统配送，若是，还是否要取建议零售价，还是进10月份物流平台定时采集的采购价
        /// </summary>
        /// <param name="cid">客户ID。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void CheckIsSysCID(int cid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // cid is an int and is sent as an int, unlike most ids in this class, which are
            // strings.
            Invoke<Carpa.Collections.IHashObject>("CheckIsSysCID", new HashObject(new[] { "cid" }, cid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-判断系统配送后进来的是否是系统配送，若是，还是否要取建议零售价，还是进10月份物流平台定时采集的采购价
        /// </summary>
        /// <param name="cid">客户ID。</param>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject CheckIsSysCID(int cid)
        {
            return Invoke<Carpa.Collections.IHashObject>("CheckIsSysCID", new HashObject(new[] { "cid" }, cid));
        }

        /// <summary>
        /// 异步调用-获取商品成本价格。
        /// </summary>
        /// <param name="param">源信息。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetPtypeCostPrice(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            // The whole param object is nested under one key, and the result type is String, so a
            // caller that needs a number must parse it.
            Invoke<System.String>("GetPtypeCostPrice", new HashObject(new[] { "param" }, param), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-获取商品成本价格。
        /// </summary>
        /// <param name="param">源信息。</param>
        /// <returns>成功返回的数据。</returns>
        public System.String GetPtypeCostPrice(Carpa.Collections.IHashObject param)
        {
            return Invoke<System.String>("GetPtypeCostPrice", new HashObject(new[] { "param" }, param));
        }

        /// <summary>
        /// 异步调用-获取往来单位使用金额。
        /// </summary>
        /// <param name="param">源信息。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetBtypeArAp(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<System.Decimal> onSuccess)
        {
            // Returns the amount as a decimal. The sync overload below sends the same single param
            // key.
            Invoke<System.Decimal>("GetBtypeArAp", new HashObject(new[] { "param" }, param), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-获取往来单位使用金额。
        /// </summary>
        /// <param name="param">源信息。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Decimal GetBtypeArAp(Carpa.Collections.IHashObject param)
        {
            return Invoke<System.Decimal>("GetBtypeArAp", new HashObject(new[] { "param" }, param));
        }

        /// <summary>
        /// 异步调用-根据单号获取详情。
        /// </summary>
        /// <param name="billnumberid">单据主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetGridDetails(string billnumberid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Only an async form exists for this operation.
            Invoke<System.Collections.IList>("GetGridDetails", new HashObject(new[] { "billnumberid" }, billnumberid), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-要销售的进来取其成本价
        /// </summary>
        /// <param name="details">单据明细。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetSallBillCostPriceList(System.Collections.IList details, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // The details list is sent whole under one key, and an IList of results comes back.
            Invoke<System.Collections.IList>("GetSallBillCostPriceList", new HashObject(new[] { "details" }, details), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-要销售的进来取其成本价
        /// </summary>
        /// <param name="details">单据明细。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Collections.IList GetSallBillCostPriceList(System.Collections.IList details)
        {
            return Invoke<System.Collections.IList>("GetSallBillCostPriceList", new HashObject(new[] { "details" }, details));
        }

        /// <summary>
        /// 异步调用-保存页面处理数据。
        /// </summary>
        /// <param name="data">处理数据。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void SaveBeforePromoteData(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // The data object is sent under the key data, and the reply is typed as an IList, not
            // as the same kind of object that was sent.
            Invoke<System.Collections.IList>("SaveBeforePromoteData", new HashObject(new[] { "data" }, data), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-保存页面处理数据。
        /// </summary>
        /// <param name="data">处理数据。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Collections.IList SaveBeforePromoteData(Carpa.Collections.IHashObject data)
        {
            return Invoke<System.Collections.IList>("SaveBeforePromoteData", new HashObject(new[] { "data" }, data));
        }

        /// <summary>
        /// 异步调用-查询存在Promotebilllog数据。
        /// </summary>
        /// <param name="PormoteBillNumberid">促销主键。</param>
        /// <param name="dealBtypeid">往来单位主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void LoadBeforePromoteData(int PormoteBillNumberid, string dealBtypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Keys are sent exactly as spelled, including PormoteBillNumberid and dealBtypeid with
            // a lower-case id. Changing a key's case or spelling changes what the request carries.
            Invoke<Carpa.Collections.IHashObject>("LoadBeforePromoteData", new HashObject(new[] { "PormoteBillNumberid", "dealBtypeid" }, PormoteBillNumberid, dealBtypeid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-查询存在Promotebilllog数据。
        /// </summary>
        /// <param name="PormoteBillNumberid">促销主键。</param>
        /// <param name="dealBtypeid">往来单位主键。</param>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject LoadBeforePromoteData(int PormoteBillNumberid, string dealBtypeid)
        {
            return Invoke<Carpa.Collections.IHashObject>("LoadBeforePromoteData", new HashObject(new[] { "PormoteBillNumberid", "dealBtypeid" }, PormoteBillNumberid, dealBtypeid));
        }

        /// <summary>
        /// 异步调用-删除存在Promotebilllog数据。
        /// </summary>
        /// <param name="PormoteBillNumberid">促销主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void DeleteBeforePromoteData(int PormoteBillNumberid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            // Only an async form exists, and the handler receives a Boolean. The single key
            // matches the first key used by LoadBeforePromoteData.
            Invoke<System.Boolean>("DeleteBeforePromoteData", new HashObject(new[] { "PormoteBillNumberid" }, PormoteBillNumberid), onSuccess, null);
        }

        /// <summary>
        /// 异步调用-根据促销单主键获取促销单中促销商品基本信息（同种商品合并）
        /// </summary>
        /// <param name="promoid">促销单主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetPromoPtypeQty(string promoid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Returns one IHashObject, while GetPromoQty below takes the same key and returns an
            // IList.
            Invoke<Carpa.Collections.IHashObject>("GetPromoPtypeQty", new HashObject(new[] { "promoid" }, promoid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-根据促销单主键获取促销单中促销商品基本信息（同种商品合并）
        /// </summary>
        /// <param name="promoid">促销单主键。</param>
        /// <returns>成功返回的数据。</returns>
        public Carpa.Collections.IHashObject GetPromoPtypeQty(string promoid)
        {
            return Invoke<Carpa.Collections.IHashObject>("GetPromoPtypeQty", new HashObject(new[] { "promoid" }, promoid));
        }

        /// <summary>
        /// 异步调用-根据促销单主键获取促销单中促销商品基本信息（同种商品合并）
        /// </summary>
        /// <param name="promoid">促销单主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetPromoQty(string promoid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Uses the same promoid key as GetPromoPtypeQty; only the operation name and the
            // result type differ.
            Invoke<System.Collections.IList>("GetPromoQty", new HashObject(new[] { "promoid" }, promoid), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-根据促销单主键获取促销单中促销商品基本信息（同种商品合并）
        /// </summary>
        /// <param name="promoid">促销单主键。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Collections.IList GetPromoQty(string promoid)
        {
            return Invoke<System.Collections.IList>("GetPromoQty", new HashObject(new[] { "promoid" }, promoid));
        }

        /// <summary>
        /// 异步调用-根据商品和往来单位获取客户编码
        /// </summary>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="dealBtypeID">往来单位主键。</param>
        /// <param name="onSucceed">调用成功后的回调函数。</param>
        public void GetCustomerCodeByBtype(string ptypeid, string dealBtypeID, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            // The second key is dealBtypeID with an upper-case ID, unlike dealBtypeid in
            // LoadBeforePromoteData. Each key is sent as written.
            Invoke<System.String>("GetCustomerCodeByBtype", new HashObject(new[] { "ptypeid", "dealBtypeID" }, ptypeid, dealBtypeID), onSuccess, null);
        }
        /// <summary>
        /// 同步调用-根据商品和往来单位获取客户编码
        /// </summary>
        /// <param name="ptypeid">商品主键。</param>
        /// <param name="dealBtypeID">往来单位主键。</param>
        /// <returns>成功返回的数据。</returns>
        public System.String GetCustomerCodeByBtype(string ptypeid, string dealBtypeID)
        {
            return Invoke<System.String>("GetCustomerCodeByBtype", new HashObject(new[] { "ptypeid", "dealBtypeID" }, ptypeid, dealBtypeID));
        }

        /// <summary>
        /// 同步调用-加载订单前判断经手人是否已经删除(同 SaleBillServiceProxy.ValidEtypeIsDelete)
        /// </summary>
        /// <param name="etypeid">经手人主键。</param>
        /// <returns>成功返回的数据。</returns>
        public System.Boolean ValidEtypeIsDelete(string etypeid)
        {
            // Only a synchronous form exists, and the Boolean from Invoke is returned directly.
            return Invoke<System.Boolean>("ValidEtypeIsDelete", new HashObject(new[] { "etypeid" }, etypeid));
        }
    }
}

namespace CarpaServer.Proxy
{
    /// <summary>
    /// Plain data holder for one configurable name of a price or amount field. Each property reads
    /// and writes its backing field with no checks, so any int or any string value is accepted.
    /// </summary>
    public class PriceNameSetModel
    {
        /// <summary>
        /// Code
        /// </summary>		
        private int _id;
        /// <summary>
        /// Defaults to zero, and nothing in this class enforces that it is unique.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 表字段名称
        /// </summary>		
        private string _filedname;
        /// <summary>
        /// The setter stores the value unchanged. FiledName is the property's actual spelling and
        /// must be used as written.
        /// </summary>
        public string FiledName
        {
            get { return _filedname; }
            set { _filedname = value; }
        }
        /// <summary>
        /// 默认名称
        /// </summary>		
        private string _defaultname;
        public string DefaultName
        {
            get { return _defaultname; }
            set { _defaultname = value; }
        }
        /// <summary>
        /// 所设名称
        /// </summary>		
        private string _setname;
        /// <summary>
        /// Independent of DefaultName: nothing here falls back to the default name when SetName is
        /// null or empty.
        /// </summary>
        public string SetName
        {
            get { return _setname; }
            set { _setname = value; }
        }
        /// <summary>
        /// 值范围 1只显示金额 2 只显示价格 3显示金额和价格 4数值范围
        /// </summary>		
        private int _limitvalue;
        /// <summary>
        /// The setter does not check the value against the listed range, so values outside it, or
        /// the default zero, are stored as given.
        /// </summary>
        public int LimitValue
        {
            get { return _limitvalue; }
            set { _limitvalue = value; }
        }
    }
}
