/*
 * Client-side proxies in which each class binds one remote ajax endpoint and forwards calls to it.
 * The endpoint is passed to the PageServiceProxy base constructor as a path of the form
 * "CarpaServer/" plus a dotted service name plus ".ajax". Every method packs its arguments into a
 * HashObject built from a key array and a value array that line up by position, then hands the
 * remote method name, that HashObject and any handler to Invoke. Overloads that take a
 * WebServiceSucceedEventHandler return void and deliver the outcome through it, while overloads
 * without one return what Invoke returns. The classes declare no fields of their own.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Declares only a constructor, so callers reach this endpoint solely through members inherited
    /// from PageServiceProxy.
    /// </summary>
    public class SelectPhoneServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path fixes which remote service is called: the prefix CarpaServer/, then
        /// CarpaServer.Service.SelectPhoneService, then .ajax. Changing any part of the string
        /// targets a different endpoint.
        /// </summary>
        public SelectPhoneServiceProxy( ) : base( "CarpaServer/CarpaServer.Service.SelectPhoneService.ajax" ){}
    }
    /// <summary>
    /// Both methods send the same payload shape and differ only in the remote method name they pass
    /// to Invoke.
    /// </summary>
    public class SchedulerServiceProxy : PageServiceProxy
    {
        public SchedulerServiceProxy() : base("CarpaServer/CarpaServer.Service.SchedulerService.ajax"){}
        /// <summary>
        /// 日程安排
        /// </summary>
        public void doOk(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // Wraps obj under the single key "obj", so the remote doOk receives the whole object as
           // one named argument. The string result is handed to onSuccess. As in every callback
           // overload here, the last argument to Invoke is null.
           this.Invoke<string>("doOk", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, null);
        }        
        /// <summary>
        /// 日程安排
        /// </summary>
        public void doUpdate(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // The payload is identical to doOk's, so the method name string is the only thing that
           // tells the remote side which operation to run.
           this.Invoke<string>("doUpdate", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.SaleSystem.Proxy
{
    /// <summary>
    /// This namespace block is opened again further down with more proxies. C# merges both blocks
    /// into one namespace, so a class name cannot be reused across them.
    /// </summary>
    public class UQueryRetailSaleForLineServiceProxy : PageServiceProxy
    {
        public UQueryRetailSaleForLineServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailSaleForLineService.ajax"){}
    }
    /// <summary>
    /// The B, E, K, P, PDetail and pforDetail proxies in this namespace differ only in the service
    /// name inside their path. Each one is a separate endpoint.
    /// </summary>
    public class UQryBPEKSaleOrderPforDetailServiceProxy : PageServiceProxy
    {
        public UQryBPEKSaleOrderPforDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderPforDetailService.ajax"){}
    }
    public class UQryBPEKSaleOrderEServiceProxy : PageServiceProxy
    {
        public UQryBPEKSaleOrderEServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderEService.ajax"){}
    }
    public class UQryBPEKSaleOrderBServiceProxy : PageServiceProxy
    {
        public UQryBPEKSaleOrderBServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderBService.ajax"){}
    }
    public class UBuySaleSaveCountForDetailServiceProxy : PageServiceProxy
    {
        public UBuySaleSaveCountForDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UBuySaleSaveCountForDetailService.ajax"){}
    }
    public class UAttribSaleCountServiceProxy : PageServiceProxy
    {
        public UAttribSaleCountServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UAttribSaleCountService.ajax"){}
    }
}
namespace CarpaServer.Ini.Proxy
{
    /// <summary>
    /// Like the other constructor-only proxies, this one adds no methods of its own.
    /// </summary>
    public class IniGoodsEditServiceProxy : PageServiceProxy
    {
        public IniGoodsEditServiceProxy() : base("CarpaServer/CarpaServer.Ini.IniGoodsEditService.ajax"){}
    }
}
namespace CarpaServer.SalePlan.Proxy
{
    /// <summary>
    /// Shares its simple name with the proxy in CarpaServer.Pos.Proxy, and the two point at
    /// different endpoints. Code that imports both namespaces must qualify which one it means.
    /// </summary>
    public class SalePlanBillServiceProxy : PageServiceProxy
    {
        public SalePlanBillServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.SalePlanBillService.ajax") { }
        /// <summary>
        /// 下拉列表日期
        /// </summary>
        public void dropDownDate(string saleplanid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
           // saleplanid is placed in the value array as given, even when it is null, and the
           // result reaches onSuccess as an untyped IList.
           this.Invoke<IList>("dropDownDate", new HashObject(new string[] {"saleplanid"}, new object[] {saleplanid}), onSuccess, null);
        }        
        /// <summary>
        /// 保存订货单
        /// </summary>
        public void SaveBillData(IHashObject data, int flag, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
           // Keys and values are matched by position: "data" pairs with data and "flag" pairs with
           // flag. flag is an int and is boxed into the object array. Reordering one array without
           // the other would send each value under the wrong key.
           this.Invoke<IHashObject>("SaveBillData", new HashObject(new string[] {"data", "flag"}, new object[] {data, flag}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Report.Proxy
{
    public class StockAgeConfigServiceProxy : PageServiceProxy
    {
        public StockAgeConfigServiceProxy() : base("CarpaServer/CarpaServer.Report.StockAgeConfigService.ajax"){}
        /// <summary>
        /// 保存库龄区间数据
        /// </summary>
        public void Save(IList data, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // The whole list travels under the key "data", and the int answer is delivered only
           // through onSuccess.
           this.Invoke<int>("Save", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Buy.Proxy
{
    public class UBuyAnalyseCharPictureServiceProxy : PageServiceProxy
    {
        public UBuyAnalyseCharPictureServiceProxy() : base("CarpaServer/CarpaServer.Buy.UBuyAnalyseCharPictureService.ajax"){}
    }
    public class StockAnalyseForProviderDetailServiceProxy : PageServiceProxy
    {
        public StockAnalyseForProviderDetailServiceProxy() : base("CarpaServer/CarpaServer.Buy.StockAnalyseForProviderDetailService.ajax"){}
    }
    public class StockAnalyseForGoodsServiceProxy : PageServiceProxy
    {
        public StockAnalyseForGoodsServiceProxy() : base("CarpaServer/CarpaServer.Buy.StockAnalyseForGoodsService.ajax"){}
    }
    /// <summary>
    /// Another constructor-only proxy. Its path ends in LoadInGoodsDetailForBillDetailService.ajax.
    /// </summary>
    public class LoadInGoodsDetailForBillDetailServiceProxy : PageServiceProxy
    {
        public LoadInGoodsDetailForBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Buy.LoadInGoodsDetailForBillDetailService.ajax"){}
    }
}
namespace CarpaServer.BillCenter.Proxy
{
    public class UnInvoiceBillServiceProxy : PageServiceProxy
    {
        public UnInvoiceBillServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.UnInvoiceBillService.ajax") { }




        /// <summary>
        /// The keys keep the exact casing "StartDate" and "Enddate". What the remote side receives
        /// are these key strings, not the C# parameter names, so renaming a parameter changes
        /// nothing on the wire. The dates are passed as strings exactly as received.
        /// </summary>
        public void GetRecordsCount(string btypeid, string ctypeid, string StartDate, string Enddate, WebServiceSucceedEventHandler<int> onSuccess)
        {

            // No type argument is written here. Overload resolution picks the Invoke whose handler
            // parameter fits WebServiceSucceedEventHandler<int>, unlike the explicit Invoke<T>
            // calls elsewhere in this file.
            this.Invoke("GetRecordsCount", new HashObject(new string[] { "btypeid", "ctypeid", "StartDate", "Enddate" }, new object[] { btypeid, ctypeid, StartDate, Enddate }), onSuccess, null);
        }
        
    }
    /// <summary>
    /// Constructor-only, with a path in the BillCenter service namespace.
    /// </summary>
    public class ChangeVchServiceProxy : PageServiceProxy
    {
        public ChangeVchServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.ChangeVchService.ajax"){}
    }
}
namespace CarpaServer.Base.Proxy
{
    public class USetPtypeBarCodeServiceProxy : PageServiceProxy
    {
        public USetPtypeBarCodeServiceProxy() : base("CarpaServer/CarpaServer.Base.USetPtypeBarCodeService.ajax"){}
        /// <summary>
        /// 保存当前条码训练数据
        /// </summary>
        public void SaveBarCode(IList list, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // Sends the list as one value under the key "list"; the string result arrives through
           // onSuccess.
           this.Invoke<string>("SaveBarCode", new HashObject(new string[] {"list"}, new object[] {list}), onSuccess, null);
        }        
    }
    /// <summary>
    /// Pairs callback overloads with direct-return overloads for the same remote methods. C# tells
    /// the two apart by whether a handler argument is passed.
    /// </summary>
    public class ColorEditServiceProxy : PageServiceProxy
    {
        public ColorEditServiceProxy() : base("CarpaServer/CarpaServer.Base.ColorEditService.ajax"){}
        /// <summary>
        /// 判断用户输入的编码是否在库中已存在
        /// </summary>
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
           // Builds the same one-key payload as the direct-return overload below, so both reach
           // the same remote method with identical arguments.
           this.Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, null);
        }        
        /// <summary>
        /// 判断用户输入的编码是否在库中已存在的同步方法
        /// </summary>
        public IHashObject ExistsUserCode(IHashObject obj)
        {
           // Returns the IHashObject that Invoke yields instead of passing it to a handler, so the
           // caller gets the answer as this method's return value.
           return this.Invoke<IHashObject>("ExistsUserCode", new HashObject(new string[] {"obj"}, new object[] {obj}));
        }        
        /// <summary>
        /// 保存编辑面板中修改或添加的数据
        /// </summary>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // The edited object goes under "obj", the same key the ExistsUserCode overloads use,
           // and the int result is handed to onSuccess.
           this.Invoke<int>("Save", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, null);
        }        
        /// <summary>
        /// 判断是否有唯一码
        /// </summary>
        public void HaveUniquecode(string pctypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
           // pctypeid is the only argument, and the bool answer arrives through onSuccess.
           this.Invoke<bool>("HaveUniquecode", new HashObject(new string[] {"pctypeid"}, new object[] {pctypeid}), onSuccess, null);
        }        
        /// <summary>
        /// 判断是否有唯一码的同步方法
        /// </summary>
        public bool HaveUniquecode(string pctypeid)
        {
           // Same remote call as the callback overload above, but the bool comes back as the
           // return value.
           return this.Invoke<bool>("HaveUniquecode", new HashObject(new string[] {"pctypeid"}, new object[] {pctypeid}));
        }        
    }
}
namespace CarpaServer.Auditing.Proxy
{
    public class AuditingBillReportServiceProxy : PageServiceProxy
    {
        public AuditingBillReportServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillReportService.ajax"){}
        /// <summary>
        /// 反审核
        /// </summary>
        public void ReverseAudit(IHashObject paramObject, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
           // The caller builds every parameter into paramObject, which is sent whole under the key
           // "paramObject". The reply is an IHashObject.
           this.Invoke<IHashObject>("ReverseAudit", new HashObject(new string[] {"paramObject"}, new object[] {paramObject}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Constructor-only proxy for an endpoint in the Account namespace.
    /// </summary>
    public class MarketCheckDebtServiceProxy : PageServiceProxy
    {
        public MarketCheckDebtServiceProxy() : base("CarpaServer/CarpaServer.Account.MarketCheckDebtService.ajax"){}
    }
    public class BranchFeeRptBillDetailServiceProxy : PageServiceProxy
    {
        public BranchFeeRptBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.BranchFeeRptBillDetailService.ajax"){}
    }
}
namespace CarpaServer.WebShop.Proxy
{
    /// <summary>
    /// Constructor-only proxy whose path ends in ProductAssociateErrorListService.ajax.
    /// </summary>
    public class ProductAssociateErrorListServiceProxy : PageServiceProxy
    {
        public ProductAssociateErrorListServiceProxy() : base("CarpaServer/CarpaServer.WebShop.ProductAssociateErrorListService.ajax"){}
    }
}
namespace CarpaServer.Vip.Proxy
{
    public class UVipFSRecordForDetailServiceProxy : PageServiceProxy
    {
        public UVipFSRecordForDetailServiceProxy() : base("CarpaServer/CarpaServer.Vip.UVipFSRecordForDetailService.ajax"){}
        /// <summary>
        /// 通过会员卡号查询会员卡id
        /// </summary>
        public void VipCardId(string vipCardNo, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // The card number is sent under the key "vipCardNo", and the string result is handed to
           // onSuccess.
           this.Invoke<string>("VipCardId", new HashObject(new string[] {"vipCardNo"}, new object[] {vipCardNo}), onSuccess, null);
        }        
        /// <summary>
        /// 通过会员卡号查询会员卡id
        /// </summary>
        public string VipCardId(string vipCardNo)
        {
           // Direct-return twin of the overload above; it uses the same method name and key, and
           // the caller receives the string as the return value.
           return this.Invoke<string>("VipCardId", new HashObject(new string[] {"vipCardNo"}, new object[] {vipCardNo}));
        }        
    }
    public class UQueryConsumeDetailForDetailServiceProxy : PageServiceProxy
    {
        public UQueryConsumeDetailForDetailServiceProxy() : base("CarpaServer/CarpaServer.Vip.UQueryConsumeDetailForDetailService.ajax"){}
    }
    /// <summary>
    /// Exposes the same VipCardId pair as UVipFSRecordForDetailServiceProxy, but its path names a
    /// different endpoint, so calls go to ZalbenixQryFocusClientService.
    /// </summary>
    public class ZalbenixQryFocusClientServiceProxy : PageServiceProxy
    {
        public ZalbenixQryFocusClientServiceProxy() : base("CarpaServer/CarpaServer.Vip.ZalbenixQryFocusClientService.ajax"){}
        /// <summary>
        /// 通过会员卡号查询会员卡id
        /// </summary>
        public void VipCardId(string vipCardNo, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // The payload is identical to the VipCardId on the other Vip proxy; only the base path
           // chosen in the constructor differs.
           this.Invoke<string>("VipCardId", new HashObject(new string[] {"vipCardNo"}, new object[] {vipCardNo}), onSuccess, null);
        }        
        /// <summary>
        /// 同步方法通过会员卡号查询会员卡id
        /// </summary>
        public string VipCardId(string vipCardNo)
        {
           // Returns the string from Invoke directly instead of using a handler.
           return this.Invoke<string>("VipCardId", new HashObject(new string[] {"vipCardNo"}, new object[] {vipCardNo}));
        }        
    }
}
namespace CarpaServer.Stock.Proxy
{
    public class QueryVirtualGoodsDetailServiceProxy : PageServiceProxy
    {
        public QueryVirtualGoodsDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.QueryVirtualGoodsDetailService.ajax"){}
    }
    public class InOutStockDstServiceProxy : PageServiceProxy
    {
        public InOutStockDstServiceProxy() : base("CarpaServer/CarpaServer.Stock.InOutStockDstService.ajax"){}
    }
    /// <summary>
    /// TruncateData is the only method here, and its outcome is reported as a bool.
    /// </summary>
    public class AllPowerChangeStatServiceProxy : PageServiceProxy
    {
        public AllPowerChangeStatServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllPowerChangeStatService.ajax"){}
        /// <summary>
        /// 清除所有数据
        /// </summary>
        public void TruncateData(WebServiceSucceedEventHandler<bool> onSuccess)
        {
           // Sends an empty HashObject, so no arguments accompany the call. The bool result is
           // seen only through onSuccess.
           this.Invoke<bool>("TruncateData", new HashObject(), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// This block reopens the Service.Proxy namespace declared at the top, adding one more class to
    /// it.
    /// </summary>
    public class PtypeGroupServiceProxy : PageServiceProxy
    {
        public PtypeGroupServiceProxy() : base("CarpaServer/CarpaServer.Service.PtypeGroupService.ajax"){}
        /// <summary>
        /// 删除
        /// </summary>
        public void Del(int groupid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
           // groupid is an int, so it is boxed into the object array under "groupid".
           // USetBarTypeServiceProxy also has a Del, but it sends a string and goes to a different
           // endpoint.
           this.Invoke<bool>("Del", new HashObject(new string[] {"groupid"}, new object[] {groupid}), onSuccess, null);
        }        
        /// <summary>
        /// 获取分组结果集
        /// </summary>
        public void GetGroups(WebServiceSucceedEventHandler<IList> onSuccess)
        {
           // Takes no arguments and sends an empty HashObject. The groups come back through
           // onSuccess as an untyped IList.
           this.Invoke<IList>("GetGroups", new HashObject(), onSuccess, null);
        }        
    }
}
namespace CarpaServer.SaleSystem.Proxy
{
    public class USaleAnalyseForDetailServiceProxy : PageServiceProxy
    {
        public USaleAnalyseForDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.USaleAnalyseForDetailService.ajax"){}
        /// <summary>
        /// 获取指定操作员或门店可见的单据类型
        /// </summary>
        public void GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
           // Sends two string keys, "opType" and "branchId", in that order, matching the order of
           // the value array.
           this.Invoke<IList>("GetOperationList", new HashObject(new string[] {"opType", "branchId"}, new object[] {opType, branchId}), onSuccess, null);
        }        
    }
    /// <summary>
    /// The constructor-only proxies that follow all belong to the reopened SaleSystem.Proxy
    /// namespace.
    /// </summary>
    public class UQuerySaleBackServiceProxy : PageServiceProxy
    {
        public UQuerySaleBackServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleBackService.ajax"){}
    }
    public class UQueryRetailSaleForDetailServiceProxy : PageServiceProxy
    {
        public UQueryRetailSaleForDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailSaleForDetailService.ajax"){}
    }
    public class UQueryRetailDateSaleForLineServiceProxy : PageServiceProxy
    {
        public UQueryRetailDateSaleForLineServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailDateSaleForLineService.ajax"){}
    }
    public class UQueryConBtypeServiceProxy : PageServiceProxy
    {
        public UQueryConBtypeServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQueryConBtypeService.ajax"){}
    }
    public class UQueryBtypeSaleServiceProxy : PageServiceProxy
    {
        public UQueryBtypeSaleServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQueryBtypeSaleService.ajax"){}
    }
    public class UQrySaleListBServiceProxy : PageServiceProxy
    {
        public UQrySaleListBServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListBService.ajax"){}
    }
    public class UQryBPEKSaleOrderPDetailServiceProxy : PageServiceProxy
    {
        public UQryBPEKSaleOrderPDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderPDetailService.ajax"){}
    }
    public class UQryBPEKSaleOrderKServiceProxy : PageServiceProxy
    {
        public UQryBPEKSaleOrderKServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderKService.ajax"){}
    }
    public class UPUnSaleQryForDetailServiceProxy : PageServiceProxy
    {
        public UPUnSaleQryForDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UPUnSaleQryForDetailService.ajax"){}
    }
    public class UGoodsCountForListServiceProxy : PageServiceProxy
    {
        public UGoodsCountForListServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UGoodsCountForListService.ajax"){}
    }
}
namespace CarpaServer.Pos.Proxy
{
    /// <summary>
    /// Same simple name as the proxy in CarpaServer.SalePlan.Proxy. This one points at
    /// CarpaServer.Pos.SalePlanBillService and adds no methods.
    /// </summary>
    public class SalePlanBillServiceProxy : PageServiceProxy
    {
        public SalePlanBillServiceProxy() : base("CarpaServer/CarpaServer.Pos.SalePlanBillService.ajax"){}
    }
}
namespace CarpaServer.PH.Proxy
{
    public class PtypeQrySendDetailServiceProxy : PageServiceProxy
    {
        public PtypeQrySendDetailServiceProxy() : base("CarpaServer/CarpaServer.PH.PtypeQrySendDetailService.ajax"){}
    }
    public class BCTypePHGroupAddOrEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The three methods are keyed by the same "PHGroupID" string or send it alongside form and
        /// grid data. The key keeps its capitalisation exactly.
        /// </summary>
        public BCTypePHGroupAddOrEditServiceProxy() : base("CarpaServer/CarpaServer.PH.BCTypePHGroupAddOrEditService.ajax") { }
        /// <summary>
        /// 获取表单数据
        /// </summary>
        public void GetFormData(string PHGroupID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
           // Returns the form part as an IHashObject through onSuccess.
           this.Invoke<IHashObject>("GetFormData", new HashObject(new string[] {"PHGroupID"}, new object[] {PHGroupID}), onSuccess, null);
        }        
        /// <summary>
        /// 获取明细表数据
        /// </summary>
        public void GetGridData(string PHGroupID, WebServiceSucceedEventHandler<IList> onSuccess)
        {
           // Uses the same key as GetFormData but receives an IList, so the form data and the grid
           // rows come from two separate remote calls.
           this.Invoke<IList>("GetGridData", new HashObject(new string[] {"PHGroupID"}, new object[] {PHGroupID}), onSuccess, null);
        }        
        /// <summary>
        /// 保存退货组数据
        /// </summary>
        public void SaveBCGroup(string Mode, IHashObject formData, IList gridData, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // Sends three values by position: Mode is a string, formData is an IHashObject and
           // gridData is an IList. The int result goes to onSuccess.
           this.Invoke<int>("SaveBCGroup", new HashObject(new string[] {"Mode", "formData", "gridData"}, new object[] {Mode, formData, gridData}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.SalePlan.Proxy
{
    public class SalePlanFinishReportResultServiceProxy : PageServiceProxy
    {
        public SalePlanFinishReportResultServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.SalePlanFinishReportResultService.ajax"){}
    }
    public class SalePlanEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// CheckConfig, SaveConfig and EditConfig all send their data under the single key
        /// "configData".
        /// </summary>
        public SalePlanEditServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.SalePlanEditService.ajax") { }
        /// <summary>
        /// 校验考核数据
        /// </summary>
        public void CheckConfig(IHashObject configData, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // The int result of the check is delivered to onSuccess.
           this.Invoke<int>("CheckConfig", new HashObject(new string[] {"configData"}, new object[] {configData}), onSuccess, null);
        }        
        /// <summary>
        /// 保存考核数据
        /// </summary>
        public void SaveConfig(IHashObject configData, WebServiceSucceedEventHandler onSuccess)
        {
           // Uses the non-generic Invoke and handler, so no typed result reaches the caller; the
           // handler is only invoked, with no value passed to it here.
           this.Invoke("SaveConfig", new HashObject(new string[] {"configData"}, new object[] {configData}), onSuccess, null);
        }        
        /// <summary>
        /// 编辑考核数据
        /// </summary>
        public void EditConfig(IHashObject configData, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // Same payload as CheckConfig and SaveConfig, but it calls the remote EditConfig and
           // expects an int back.
           this.Invoke<int>("EditConfig", new HashObject(new string[] {"configData"}, new object[] {configData}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Buy.Proxy
{
    public class StockAnalyseForProviderListForBillDetailServiceProxy : PageServiceProxy
    {
        public StockAnalyseForProviderListForBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Buy.StockAnalyseForProviderListForBillDetailService.ajax"){}
    }
    public class BuyBtypeOrderListServiceProxy : PageServiceProxy
    {
        public BuyBtypeOrderListServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyBtypeOrderListService.ajax"){}
    }
}
namespace CarpaServer.BillCodeSet.Proxy
{
    /// <summary>
    /// Constructor path points at the BillCodeSet namespace.
    /// </summary>
    public class BillConfigModifyServiceProxy : PageServiceProxy
    {
        public BillConfigModifyServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BillConfigModifyService.ajax") { }
        /// <summary>
        /// 根据没有变化的条目缓存，刷新当前编辑的条目缓存并保存已修改的当前编辑条目缓存
        /// </summary>
        public void SaveNewValue(string acMode, string NewValue, string szTypeID, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // All three arguments are strings, sent under the keys "acMode", "NewValue" and
           // "szTypeID". The keys keep that exact mixed casing.
           this.Invoke<int>("SaveNewValue", new HashObject(new string[] {"acMode", "NewValue", "szTypeID"}, new object[] {acMode, NewValue, szTypeID}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.BillCenter.Proxy
{
    /// <summary>
    /// Constructor-only proxy in the reopened BillCenter.Proxy namespace.
    /// </summary>
    public class AllBillTotalListServiceProxy : PageServiceProxy
    {
        public AllBillTotalListServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.AllBillTotalListService.ajax"){}
    }
}
namespace CarpaServer.Base.Proxy
{
    public class USetBarTypeServiceProxy : PageServiceProxy
    {
        public USetBarTypeServiceProxy() : base("CarpaServer/CarpaServer.Base.USetBarTypeService.ajax") { }
        /// <summary>
        /// 删除条码类型
        /// </summary>
        public void Del(string bartypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // Sends bartypeid as a string and expects an int back, unlike the Del in
           // PtypeGroupServiceProxy, which sends an int and expects a bool.
           this.Invoke<int>("Del", new HashObject(new string[] {"bartypeid"}, new object[] {bartypeid}), onSuccess, null);
        }        
    }
    public class USetBarTypeForAddServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// barSave and barEdit send the same "data" payload and differ only in the remote method
        /// name.
        /// </summary>
        public USetBarTypeForAddServiceProxy() : base("CarpaServer/CarpaServer.Base.USetBarTypeForAddService.ajax") { }
        /// <summary>
        /// 添加条码类型保存
        /// </summary>
        public void barSave(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // The int result goes to onSuccess.
           this.Invoke<int>("barSave", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }        
        /// <summary>
        /// 编辑条码类型保存
        /// </summary>
        public void barEdit(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // Same shape as barSave, so choosing the method name alone decides whether the remote
           // side adds or edits.
           this.Invoke<int>("barEdit", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
        }        
    }
    public class SizeServiceProxy : PageServiceProxy
    {
        public SizeServiceProxy() : base("CarpaServer/CarpaServer.Base.SizeService.ajax"){}
        /// <summary>
        /// 返回分组的路径
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
           // Two string keys, "mode" then "typeid", are sent, and a string comes back through
           // onSuccess.
           this.Invoke<string>("FzGetPath", new HashObject(new string[] {"mode", "typeid"}, new object[] {mode, typeid}), onSuccess, null);
        }        
        /// <summary>
        /// 删除商品档案
        /// </summary>
        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
           // Sends obj together with pagerId as a string. The bool result arrives via onSuccess.
           this.Invoke<bool>("Delete", new HashObject(new string[] {"obj", "pagerId"}, new object[] {obj, pagerId}), onSuccess, null);
        }        
        /// <summary>
        /// 保存分类排序
        /// </summary>
        public void SaveOrder(IList data, string mode, WebServiceSucceedEventHandler<int> onSuccess)
        {
           // The list goes under "data" and the string mode under "mode". An int is returned
           // through the handler.
           this.Invoke<int>("SaveOrder", new HashObject(new string[] {"data", "mode"}, new object[] {data, mode}), onSuccess, null);
        }        
        /// <summary>
        /// 更新商品基本信息
        /// </summary>
        public void UpdateBaseInfo(WebServiceSucceedEventHandler onSuccess)
        {
           // Sends no arguments and uses the non-generic handler, so no result value reaches the
           // caller.
           this.Invoke("UpdateBaseInfo", new HashObject(), onSuccess, null);
        }        
        /// <summary>
        /// 判断商品类型是否有子级
        /// </summary>
        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
           // The key "BaseType" keeps its capital letters exactly as written. A bool comes back
           // through onSuccess.
           this.Invoke<bool>("BranchType", new HashObject(new string[] {"BaseType", "typeid"}, new object[] {BaseType, typeid}), onSuccess, null);
        }        
    }
}
namespace CarpaServer.Auditing.Proxy
{
    public class AuditingBillCenterServiceProxy : PageServiceProxy
    {
        public AuditingBillCenterServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillCenterService.ajax"){}
    }
}
namespace CarpaServer.Account.Proxy
{
    public class BcostStatBillDetailServiceProxy : PageServiceProxy
    {
        public BcostStatBillDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.BcostStatBillDetailService.ajax"){}
    }
}
namespace CarpaServer.WebShop.Proxy
{
    /// <summary>
    /// Constructor-only proxy whose path ends in PtypeBarCodeSelectorService.ajax.
    /// </summary>
    public class PtypeBarCodeSelectorServiceProxy : PageServiceProxy
    {
        public PtypeBarCodeSelectorServiceProxy() : base("CarpaServer/CarpaServer.WebShop.PtypeBarCodeSelectorService.ajax"){}
    }
}
