/*
 * Client-side proxies for server services: each class passes a service path to its base
 * PageServiceProxy in its constructor, and each method forwards one remote call by name. A method
 * packs its arguments into a HashObject built from an array of names and an array of values in
 * matching order, then calls the inherited Invoke. Methods that take a
 * WebServiceSucceedEventHandler return void and pass the handler plus null to Invoke. Same-named
 * overloads without a handler call Invoke<T> and return its result. No method checks or transforms
 * its arguments, and no class declares fields of its own.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    ///  属性搜索服务代理类
    /// </summary>
    public class AtypeSearchServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Every proxy below builds its base path the same way: "CarpaServer/", then the namespace
        /// without ".Proxy", then the service name, then ".ajax". Here CarpaServer.Base.Proxy plus
        /// AtypeSearchService gives this string. A typo in it changes where every call of this
        /// class goes, and the compiler will not catch it.
        /// </summary>
        public AtypeSearchServiceProxy() : base("CarpaServer/CarpaServer.Base.AtypeSearchService.ajax")
        {
        }
            
			/// <summary>
			/// 
			/// </summary>
			/// <param name="mode"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess){
				// The string "FzGetPath" picks the remote method, not this C# name, so renaming
				// the method leaves the call unchanged. The key array and value array are both
				// written mode then typeid, so each name sits at the same index as its value.
				// Reordering only one array would send each value under the other name.
				this.Invoke("FzGetPath", new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parid"></param>
			/// <param name="onSuccess"></param>
			public void  GetAtypeLimits(string parid, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// Callback form of GetAtypeLimits: it returns at once and hands the IHashObject
				// result to onSuccess. It packs the same single "parid" entry as the synchronous
				// overload below, so any change to the remote name or key must be made in both.
				this.Invoke("GetAtypeLimits", new HashObject(new string[]{"parid"}, new object[]{parid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parid"></param>
			/// <returns></returns>			
			public IHashObject  GetAtypeLimits(string parid){ 
				// Synchronous overload: Invoke<IHashObject> is called with no handler, and its
				// result is returned straight to the caller.
				return  this.Invoke<IHashObject>("GetAtypeLimits", new HashObject(new string[]{"parid"}, new object[]{parid}));
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="pagerId"></param>
			/// <param name="onSuccess"></param>
			public void  Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess){
				// obj is placed whole into the value array under the key "obj", next to pagerId.
				// Nothing here reads its fields, so the entries the caller put in it are exactly
				// what is handed to Invoke.
				this.Invoke("Delete", new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="BaseType"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess){
				// The key "BaseType" keeps its capital letter. Keys are sent spelled exactly as
				// written in the array, so changing their case changes the request. The bool
				// result arrives only through onSuccess.
				this.Invoke("BranchType", new HashObject(new string[]{"BaseType", "typeid"}, new object[]{BaseType, typeid}), onSuccess, null);
			}
			}
    /// <summary>
    ///  属性维护服务代理类
    /// </summary>
    public class AttributeServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// This class repeats AtypeSearchServiceProxy's FzGetPath, Delete and BranchType calls
        /// through the AttributeService path, but it has no GetAtypeLimits.
        /// </summary>
        public AttributeServiceProxy() : base("CarpaServer/CarpaServer.Base.AttributeService.ajax")
        {
        }
            
			/// <summary>
			/// 
			/// </summary>
			/// <param name="mode"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess){
				// Same packing as the FzGetPath calls in the other search proxies, but made
				// through this proxy, whose base was given the AttributeService path.
				this.Invoke("FzGetPath", new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="pagerId"></param>
			/// <param name="onSuccess"></param>
			public void  Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess){
				// Delete has only the callback form here, with no synchronous overload, so callers
				// must handle the bool result in onSuccess.
				this.Invoke("Delete", new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="BaseType"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess){
				// BaseType and typeid are sent in that order as given; empty or null strings are
				// not filtered out before Invoke.
				this.Invoke("BranchType", new HashObject(new string[]{"BaseType", "typeid"}, new object[]{BaseType, typeid}), onSuccess, null);
			}
			}
}

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    ///  往来分账服务代理类
    /// </summary>
    public class ZLfenzServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// CarpaServer.Account.Proxy is opened twice in this document. Both blocks add classes to
        /// one namespace, so class names across them must stay distinct.
        /// </summary>
        public ZLfenzServiceProxy() : base("CarpaServer/CarpaServer.Account.ZLfenzService.ajax")
        {
        }
            
			/// <summary>
			/// 
			/// </summary>
			/// <param name="BtypeId"></param>
			/// <param name="Branchid"></param>
			/// <param name="onSuccess"></param>
			public void  SelectedBtype(string BtypeId, string Branchid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
				// The result type is the non-generic System.Collections.IList, so the handler gets
				// untyped elements and must cast each one itself. BtypeId and Branchid go under
				// keys with exactly that casing.
				this.Invoke("SelectedBtype", new HashObject(new string[]{"BtypeId", "Branchid"}, new object[]{BtypeId, Branchid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="data"></param>
			/// <param name="Mode"></param>
			/// <param name="onSuccess"></param>
			public void  SaveZLFZ(System.Collections.IList data, string Mode, WebServiceSucceedEventHandler<int> onSuccess){
				// data is an untyped IList placed in the value array as a single object, so the
				// whole list travels as one "data" entry beside Mode. The int result comes back
				// through onSuccess.
				this.Invoke("SaveZLFZ", new HashObject(new string[]{"data", "Mode"}, new object[]{data, Mode}), onSuccess, null);
			}
			}
}

namespace CarpaServer.vch.Proxy
{
    /// <summary>
    ///  通知单员工查询 服务代理类
    /// </summary>
    public class ShowEmployeesServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// ShowEmployeesServiceProxy declares no calls of its own. Besides this constructor,
        /// callers can use only what PageServiceProxy provides, aimed at the path given here.
        /// </summary>
        public ShowEmployeesServiceProxy() : base("CarpaServer/CarpaServer.vch.ShowEmployeesService.ajax")
        {
        }
        }
}

namespace CarpaServer.Mpo.Proxy
{
    /// <summary>
    ///  配货回单 服务代理类
    /// </summary>
    public class MpoServiceProxy : PageServiceProxy
    {
        public MpoServiceProxy() : base("CarpaServer/CarpaServer.Mpo.MpoService.ajax")
        {
        }
            
			/// <summary>
			/// 配货回单
			/// </summary>
			/// <param name="Params">参数对象</param>
			/// <param name="onSuccess"></param>
			public void  GetMpo(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// The caller's IHashObject goes whole into one entry named "Params" rather than
				// being split into separate keys. Any field the remote GetMpo needs must already
				// be inside it.
				this.Invoke("GetMpo", new HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
			}
			
			/// <summary>
			/// 配货明细
			/// </summary>
			/// <param name="Params">参数对象</param>
			/// <param name="onSuccess"></param>
			public void  GetMpoOrders(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// Sends Params the same way as GetMpo; only the remote method name differs. The
				// IHashObject result is delivered to onSuccess.
				this.Invoke("GetMpoOrders", new HashObject(new string[]{"Params"}, new object[]{Params}), onSuccess, null);
			}
			
			/// <summary>
			/// 导入配货订货单
			/// </summary>
			/// <param name="Params">参数</param>
			/// <param name="objMpoOrder"></param>
			/// <param name="onSuccess"></param>
			public void  ImportOrder(IHashObject Params, IHashObject objMpoOrder, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// The two IHashObject arguments become two entries, Params first and objMpoOrder
				// second, with the key order matching the value order.
				this.Invoke("ImportOrder", new HashObject(new string[]{"Params", "objMpoOrder"}, new object[]{Params, objMpoOrder}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="db"></param>
			/// <param name="objMpoOrder"></param>
			/// <param name="onSuccess"></param>
			public void  Order_CheckImportRecord(IHashObject db, IHashObject objMpoOrder, WebServiceSucceedEventHandler<bool> onSuccess){
				// Callback form of Order_CheckImportRecord. The synchronous overload below sends
				// the identical db and objMpoOrder entries, so the two must change together.
				this.Invoke("Order_CheckImportRecord", new HashObject(new string[]{"db", "objMpoOrder"}, new object[]{db, objMpoOrder}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="db"></param>
			/// <param name="objMpoOrder"></param>
			/// <returns></returns>			
			public bool  Order_CheckImportRecord(IHashObject db, IHashObject objMpoOrder){ 
				// Returns the bool from Invoke<bool> directly, so the caller waits for the call
				// instead of supplying a handler.
				return  this.Invoke<bool>("Order_CheckImportRecord", new HashObject(new string[]{"db", "objMpoOrder"}, new object[]{db, objMpoOrder}));
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="CtmId"></param>
			/// <param name="onSuccess"></param>
			public void  GetCtm(string CtmId, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// CtmId is the only argument, and this method has no synchronous overload.
				this.Invoke("GetCtm", new HashObject(new string[]{"CtmId"}, new object[]{CtmId}), onSuccess, null);
			}
			}
}

namespace CarpaServer.Vip.Proxy
{
    /// <summary>
    ///  会员卡导入服务代理类
    /// </summary>
    public class VipCardImportServiceProxy : PageServiceProxy
    {
        public VipCardImportServiceProxy() : base("CarpaServer/CarpaServer.Vip.VipCardImportService.ajax")
        {
        }
            
			/// <summary>
			/// 上传数据
			/// </summary>
			/// <param name="fileInfo"></param>
			/// <param name="onSuccess"></param>
			public void  UploadData(IHashObject fileInfo, WebServiceSucceedEventHandler onSuccess){
				// Unlike the other calls here, this one takes the non-generic
				// WebServiceSucceedEventHandler, whose type carries no result type parameter.
				// fileInfo is sent whole as the single "fileInfo" entry.
				this.Invoke("UploadData", new HashObject(new string[]{"fileInfo"}, new object[]{fileInfo}), onSuccess, null);
			}
			}
    /// <summary>
    ///  会员积分储值Remote.Serice 服务代理类
    /// </summary>
    public class UVipFSRecordServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// This class adds only VipCardId, offered in a callback form and a synchronous form.
        /// </summary>
        public UVipFSRecordServiceProxy() : base("CarpaServer/CarpaServer.Vip.UVipFSRecordService.ajax")
        {
        }
			/// <summary>
			/// 
			/// </summary>
			/// <param name="vipCardNo"></param>
			/// <param name="onSuccess"></param>
			public void  VipCardId(string vipCardNo, WebServiceSucceedEventHandler<string> onSuccess){
				// vipCardNo is sent as given, with no trimming or format check here. The string
				// result arrives through onSuccess.
				this.Invoke("VipCardId", new HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="vipCardNo"></param>
			/// <returns></returns>			
			public string  VipCardId(string vipCardNo){ 
				// Synchronous counterpart that returns the value from Invoke<string>. It builds
				// the same single-key HashObject as the callback form.
				return  this.Invoke<string>("VipCardId", new HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}));
			}
			}
}

namespace CarpaServer.SysUtils.Proxy
{
    /// <summary>
    ///  通用查询定制服务代理类
    /// </summary>
    public class CommonQueryServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// In this class GetSchemaList, IsExistedQueryName, UpdateShowMode and GetPtypeLevel each
        /// have a synchronous overload. SaveQuerySchema, GetSchemaDetail and DeleteQueryShema exist
        /// only in callback form.
        /// </summary>
        public CommonQueryServiceProxy() : base("CarpaServer/CarpaServer.SysUtils.CommonQueryService.ajax")
        {
        }

			/// <summary>
			/// 获取方案列表
			/// </summary>
			/// <param name="moduleId">模块Id</param>
			/// <param name="onSuccess"></param>
			public void  GetSchemaList(int moduleId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
				// moduleId is an int and is boxed into the object array. The schema list comes
				// back as an untyped IList.
				this.Invoke("GetSchemaList", new HashObject(new string[]{"moduleId"}, new object[]{moduleId}), onSuccess, null);
			}

			/// <summary>
			/// 获取方案列表
			/// </summary>
			/// <param name="moduleId">模块Id</param>
			/// <returns></returns>			
			public System.Collections.IList  GetSchemaList(int moduleId){ 
				// Blocking overload of GetSchemaList: returns the IList from Invoke directly
				// instead of passing it to a handler.
				return  this.Invoke<System.Collections.IList>("GetSchemaList", new HashObject(new string[]{"moduleId"}, new object[]{moduleId}));
			}

			/// <summary>
			/// 判断方案名称是否在指定的模块重复
			/// </summary>
			/// <param name="name">查询方案名称</param>
			/// <param name="onSuccess"></param>
			public void  IsExistedQueryName(string name, WebServiceSucceedEventHandler<bool> onSuccess){
				// Only the name is sent; this request carries no module id. The bool answer goes
				// to onSuccess.
				this.Invoke("IsExistedQueryName", new HashObject(new string[]{"name"}, new object[]{name}), onSuccess, null);
			}

			/// <summary>
			/// 判断方案名称是否在指定的模块重复
			/// </summary>
			/// <param name="name">查询方案名称</param>
			/// <returns></returns>			
			public bool  IsExistedQueryName(string name){ 
				// Synchronous form that returns the result of Invoke<bool>, sending the same
				// single "name" entry as above.
				return  this.Invoke<bool>("IsExistedQueryName", new HashObject(new string[]{"name"}, new object[]{name}));
			}

			/// <summary>
			/// 保存查询方案
			/// </summary>
			/// <param name="name">查询方案名称</param>
			/// <param name="moduleId">模块Id</param>
			/// <param name="isPublic">是否公用</param>
			/// <param name="dynPropVal">动态属性的值</param>
			/// <param name="details">各查询项的值</param>
			/// <param name="onSuccess"></param>
			public void  SaveQuerySchema(string name, int moduleId, bool isPublic, string dynPropVal, System.Collections.IList details, WebServiceSucceedEventHandler<bool> onSuccess){
				// Five values are paired by position with five keys: name, moduleId, isPublic,
				// dynPropVal, details. A new parameter must be added to both arrays at the same
				// index. If a value were inserted into only the value array, every later value
				// would line up with the key before it.
				this.Invoke("SaveQuerySchema", new HashObject(new string[]{"name", "moduleId", "isPublic", "dynPropVal", "details"}, new object[]{name, moduleId, isPublic, dynPropVal, details}), onSuccess, null);
			}

			/// <summary>
			/// 获取方案详细列表
			/// </summary>
			/// <param name="schemaId">查询方案Id</param>
			/// <param name="onSuccess"></param>
			public void  GetSchemaDetail(int schemaId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
				// schemaId is the only argument. The detail rows come back as an untyped IList
				// through onSuccess.
				this.Invoke("GetSchemaDetail", new HashObject(new string[]{"schemaId"}, new object[]{schemaId}), onSuccess, null);
			}

			/// <summary>
			/// 删除查询方案
			/// </summary>
			/// <param name="querySchemaId">要删除的查询方案的Id</param>
			/// <param name="onSuccess"></param>
			public void  DeleteQueryShema(int querySchemaId, WebServiceSucceedEventHandler<bool> onSuccess){
				// The string "DeleteQueryShema" decides which remote method is called, whatever
				// this C# method is named, so the two spellings are independent.
				this.Invoke("DeleteQueryShema", new HashObject(new string[]{"querySchemaId"}, new object[]{querySchemaId}), onSuccess, null);
			}

			/// <summary>
			/// 更新模块的借用模式，版本号
			/// </summary>
			/// <param name="querySchemaId"></param>
			/// <param name="isEmbeded"></param>
			/// <param name="onSuccess"></param>
			public void  UpdateShowMode(int querySchemaId, bool isEmbeded, WebServiceSucceedEventHandler<bool> onSuccess){
				// Sends querySchemaId as an int and isEmbeded as a bool under keys of the same
				// spelling. The bool result goes to onSuccess.
				this.Invoke("UpdateShowMode", new HashObject(new string[]{"querySchemaId", "isEmbeded"}, new object[]{querySchemaId, isEmbeded}), onSuccess, null);
			}

			/// <summary>
			/// 更新模块的借用模式，版本号
			/// </summary>
			/// <param name="querySchemaId"></param>
			/// <param name="isEmbeded"></param>
			/// <returns></returns>			
			public bool  UpdateShowMode(int querySchemaId, bool isEmbeded){ 
				// Synchronous UpdateShowMode, sending the same two entries in the same order as
				// the callback form above.
				return  this.Invoke<bool>("UpdateShowMode", new HashObject(new string[]{"querySchemaId", "isEmbeded"}, new object[]{querySchemaId, isEmbeded}));
			}

			/// <summary>
			/// 获取分类类型级别
			/// </summary>
			/// <param name="ptypeID">种类id</param>
			/// <param name="onSuccess"></param>
			public void  GetPtypeLevel(string ptypeID, WebServiceSucceedEventHandler<int> onSuccess){
				// ptypeID is sent as a string under the key "ptypeID", and the int level is
				// delivered to onSuccess.
				this.Invoke("GetPtypeLevel", new HashObject(new string[]{"ptypeID"}, new object[]{ptypeID}), onSuccess, null);
			}

			/// <summary>
			/// 获取分类类型级别
			/// </summary>
			/// <param name="ptypeID">种类id</param>
			/// <returns></returns>			
			public int  GetPtypeLevel(string ptypeID){ 
				// Blocking form that returns the int from Invoke<int> directly.
				return  this.Invoke<int>("GetPtypeLevel", new HashObject(new string[]{"ptypeID"}, new object[]{ptypeID}));
			}

			}
}

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    ///  已停用的商品 服务代理类
    /// </summary>
    public class StopedGoodsQueryServiceProxy : PageServiceProxy
    {
        public StopedGoodsQueryServiceProxy() : base("CarpaServer/CarpaServer.Stock.StopedGoodsQueryService.ajax")
        {
        }

			/// <summary>
			/// 停用或启用商品 使用状态0:停用，1:启用
			/// </summary>
			/// <param name="iStop"></param>
			/// <param name="data"></param>
			/// <param name="onSuccess"></param>
			public void  StopOrUseGoods(int iStop, System.Collections.IList data, WebServiceSucceedEventHandler<int> onSuccess){
				// iStop is passed as an int with no range check here, so any integer reaches
				// Invoke, not only the two listed values. data is sent as one untyped IList entry.
				this.Invoke("StopOrUseGoods", new HashObject(new string[]{"iStop", "data"}, new object[]{iStop, data}), onSuccess, null);
			}
			}
}

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    ///  组合商品修改 服务代理类
    /// </summary>
    public class StockGroupEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// CarpaServer.Service.Proxy is opened twice, so this class and DressDataServiceProxy and
        /// DBAuthInfoServiceProxy share one namespace.
        /// </summary>
        public StockGroupEditServiceProxy() : base("CarpaServer/CarpaServer.Service.StockGroupEditService.ajax")
        {
        }
            
			/// <summary>
			/// 数据保存
			/// </summary>
			/// <param name="listdata"></param>
			/// <param name="groupid"></param>
			/// <param name="groupName"></param>
			/// <param name="onSuccess"></param>
			public void  Save(System.Collections.IList listdata, int groupid, string groupName, WebServiceSucceedEventHandler<int> onSuccess){
				// listdata, groupid and groupName are sent in that order under matching keys. The
				// int result comes back only through onSuccess.
				this.Invoke("Save", new HashObject(new string[]{"listdata", "groupid", "groupName"}, new object[]{listdata, groupid, groupName}), onSuccess, null);
			}
			}
}

namespace CarpaServer.SaleSystem.Proxy
{
    /// <summary>
    ///  配送销售信息分析服务端服务代理类
    /// </summary>
    public class USaleDistributeForListServiceProxy : PageServiceProxy
    {
        public USaleDistributeForListServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.USaleDistributeForListService.ajax")
        {
        }
            
			/// <summary>
			/// 获取操作员列表
			/// </summary>
			/// <param name="opType"></param>
			/// <param name="branchId"></param>
			/// <param name="onSuccess"></param>
			public void  GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
				// This call and the GetOperationList in UQuerySaleDetailServiceProxy build the
				// same request. They differ only in the service path each base constructor
				// received.
				this.Invoke("GetOperationList", new HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId}), onSuccess, null);
			}
			}
    /// <summary>
    ///  销售明细 服务代理类
    /// </summary>
    public class UQuerySaleDetailServiceProxy : PageServiceProxy
    {
        public UQuerySaleDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleDetailService.ajax")
        {
        }
            
			/// <summary>
			/// 获取操作员列表
			/// </summary>
			/// <param name="opType"></param>
			/// <param name="branchId"></param>
			/// <param name="onSuccess"></param>
			public void  GetOperationList(string opType, string branchId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
				// Identical packing to the GetOperationList above, made through this class's own
				// service path.
				this.Invoke("GetOperationList", new HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId}), onSuccess, null);
			}
			}
    /// <summary>
    ///  "效期滞销原因分析" 服务代理类
    /// </summary>
    public class UQryUnsalableGoodsServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// UQryUnsalableGoodsServiceProxy declares no calls; only the path passed here sets it
        /// apart from the other constructor-only proxies.
        /// </summary>
        public UQryUnsalableGoodsServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryUnsalableGoodsService.ajax")
        {
        }
        }
    /// <summary>
    ///  "效期滞销原因分析" 服务代理类
    /// </summary>
    public class UQryUnsalableGoodsCSMXServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy. Its path differs from UQryUnsalableGoodsServiceProxy's only by
        /// the CSMX part of the service name.
        /// </summary>
        public UQryUnsalableGoodsCSMXServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryUnsalableGoodsCSMXService.ajax")
        {
        }
        }
    /// <summary>
    ///  "单库商品进销存情况分析" 服务代理类
    /// </summary>
    public class UQryOneWareAnalyServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Another proxy that only fixes a service path and declares no methods.
        /// </summary>
        public UQryOneWareAnalyServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryOneWareAnalyService.ajax")
        {
        }
        }
    /// <summary>
    ///  "BPEK畅销商品" 服务代理类
    /// </summary>
    public class UQryBPEKSaleOrderCSServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy bound to the UQryBPEKSaleOrderCSService path.
        /// </summary>
        public UQryBPEKSaleOrderCSServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UQryBPEKSaleOrderCSService.ajax")
        {
        }
        }
    /// <summary>
    ///  "进销存 服务代理类
    /// </summary>
    public class UBuySaleSaveCountServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy bound to the UBuySaleSaveCountService path.
        /// </summary>
        public UBuySaleSaveCountServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UBuySaleSaveCountService.ajax")
        {
        }
        }
}

namespace CarpaServer.PriceSet.Proxy
{
    /// <summary>
    ///  UWJ批量修改客商资料服务端 服务代理类
    /// </summary>
    public class UWJModifyBInfoServiceProxy : PageServiceProxy
    {
        public UWJModifyBInfoServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UWJModifyBInfoService.ajax")
        {
        }
            
			/// <summary>
			/// 保存数据
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="onSuccess"></param>
			public void  Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess){
				// The whole IHashObject goes as the single "obj" entry, and the int result arrives
				// through onSuccess.
				this.Invoke("Save", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
			}
			}
    /// <summary>
    ///  UWJ商品价格查询服务端 服务代理类
    /// </summary>
    public class UQueryPtypePriceServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy for UQueryPtypePriceService; it declares no calls of its own.
        /// </summary>
        public UQueryPtypePriceServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UQueryPtypePriceService.ajax")
        {
        }
        }
}

namespace CarpaServer.PH.Proxy
{
    /// <summary>
    ///  配货商品货源查询 服务代理类
    /// </summary>
    public class PtypeQrySendServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy for PtypeQrySendService.
        /// </summary>
        public PtypeQrySendServiceProxy() : base("CarpaServer/CarpaServer.PH.PtypeQrySendService.ajax")
        {
        }
        }
}

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    ///  数据整理 服务代理类
    /// </summary>
    public class DressDataServiceProxy : PageServiceProxy
    {
        public DressDataServiceProxy() : base("CarpaServer/CarpaServer.Service.DressDataService.ajax")
        {
        }

			/// <summary>
			/// 
			/// </summary>
			/// <param name="plist"></param>
			/// <param name="isSizeGroup"></param>
			/// <param name="onSuccess"></param>
			public void  GetSizeGroups(System.Collections.IList plist, bool isSizeGroup, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// plist is sent as one untyped IList entry beside the isSizeGroup flag. The
				// IHashObject result goes to onSuccess.
				this.Invoke("GetSizeGroups", new HashObject(new string[]{"plist", "isSizeGroup"}, new object[]{plist, isSizeGroup}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="plist"></param>
			/// <param name="isSizeGroup"></param>
			/// <returns></returns>			
			public IHashObject  GetSizeGroups(System.Collections.IList plist, bool isSizeGroup){ 
				// Synchronous overload that returns the IHashObject directly, sending the same two
				// entries in the same order.
				return  this.Invoke<IHashObject>("GetSizeGroups", new HashObject(new string[]{"plist", "isSizeGroup"}, new object[]{plist, isSizeGroup}));
			}
            }
    /// <summary>
    ///  DBAuthInfoService 服务代理类
    /// </summary>
    public class DBAuthInfoServiceProxy : PageServiceProxy
    {
        public DBAuthInfoServiceProxy() : base("CarpaServer/CarpaServer.Service.DBAuthInfoService.ajax")
        {
        }

			/// <summary>
			/// 
			/// </summary>
			/// <param name="Address"></param>
			/// <param name="DBUserName"></param>
			/// <param name="DBPWD"></param>
			/// <param name="onSuccess"></param>
			public void  DBConn(string Address, string DBUserName, string DBPWD, WebServiceSucceedEventHandler<bool> onSuccess){
				// Three strings are sent in the order Address, DBUserName, DBPWD under keys with
				// the same spelling. Nothing here alters them, and the bool result comes back
				// through onSuccess.
				this.Invoke("DBConn", new HashObject(new string[]{"Address", "DBUserName", "DBPWD"}, new object[]{Address, DBUserName, DBPWD}), onSuccess, null);
			}
        }
}

namespace CarpaServer.Buy.Proxy
{
    /// <summary>
    ///  "供应商库存分布查询" 服务代理类
    /// </summary>
    public class StockAnalyseForProviderServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy for StockAnalyseForProviderService.
        /// </summary>
        public StockAnalyseForProviderServiceProxy() : base("CarpaServer/CarpaServer.Buy.StockAnalyseForProviderService.ajax")
        {
        }
        }
    /// <summary>
    ///  "商品供货关系查询" 服务代理类
    /// </summary>
    public class StockAnalyseForGoodsListServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy for StockAnalyseForGoodsListService.
        /// </summary>
        public StockAnalyseForGoodsListServiceProxy() : base("CarpaServer/CarpaServer.Buy.StockAnalyseForGoodsListService.ajax")
        {
        }
        }
}

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    ///   更新PRI 服务代理类
    /// </summary>
    public class UUpdateBarCodePRIServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// CarpaServer.Base.Proxy is opened again here, so these classes join
        /// AtypeSearchServiceProxy and AttributeServiceProxy in one namespace, and their names must
        /// not collide.
        /// </summary>
        public UUpdateBarCodePRIServiceProxy() : base("CarpaServer/CarpaServer.Base.UUpdateBarCodePRIService.ajax")
        {
        }
			/// <summary>
			/// 保存数据
			/// </summary>
			/// <param name="list"></param>
			/// <param name="onSuccess"></param>
			public void  SaveBarCodeInfo(System.Collections.IList list, WebServiceSucceedEventHandler<string> onSuccess){
				// list is sent as one untyped IList entry, and the handler receives a string
				// result.
				this.Invoke("SaveBarCodeInfo", new HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
			}
			}
    /// <summary>
    ///  "设置多条码商品" 服务代理类
    /// </summary>
    public class USetPtypeMutliBarCodeServiceProxy : PageServiceProxy
    {
        public USetPtypeMutliBarCodeServiceProxy() : base("CarpaServer/CarpaServer.Base.USetPtypeMutliBarCodeService.ajax")
        {
        }
            
			/// <summary>
			/// 
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="onSuccess"></param>
			public void  CurClear(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess){
				// obj is sent whole under the key "obj", and the int result is passed to
				// onSuccess.
				this.Invoke("CurClear", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="onSuccess"></param>
			public void  isMultiBarExist(WebServiceSucceedEventHandler<bool> onSuccess){
				// isMultiBarExist takes no arguments, so an empty HashObject is passed instead of
				// null. The remote name starts with a lowercase letter, and the string must keep
				// that exact spelling.
				this.Invoke("isMultiBarExist", new HashObject(), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <returns></returns>			
			public bool  isMultiBarExist(){ 
				// Synchronous form: sends the same empty HashObject and returns the result of
				// Invoke<bool>.
				return  this.Invoke<bool>("isMultiBarExist", new HashObject());
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="ptypeid"></param>
			/// <param name="onSuccess"></param>
			public void  PtypeClear(string ptypeid, WebServiceSucceedEventHandler<int> onSuccess){
				// ptypeid is the only argument, and the int result arrives through onSuccess.
				this.Invoke("PtypeClear", new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}), onSuccess, null);
			}
			}
    /// <summary>
    ///  设置打印参数 服务代理类
    /// </summary>
    public class SetPrintParameterServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Constructor-only proxy for SetPrintParameterService.
        /// </summary>
        public SetPrintParameterServiceProxy() : base("CarpaServer/CarpaServer.Base.SetPrintParameterService.ajax")
        {
        }
        }
    /// <summary>
    ///  机构搜索服务代理类
    /// </summary>
    public class BranchSearchServiceProxy : PageServiceProxy
    {
        public BranchSearchServiceProxy() : base("CarpaServer/CarpaServer.Base.BranchSearchService.ajax")
        {
        }
            
			/// <summary>
			/// 
			/// </summary>
			/// <param name="mode"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess){
				// Same FzGetPath packing as the other two search proxies in this namespace, made
				// through the BranchSearchService path.
				this.Invoke("FzGetPath", new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parid"></param>
			/// <param name="onSuccess"></param>
			public void  GetBranchLimits(string parid, WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// GetBranchLimits follows the pattern of GetAtypeLimits: one "parid" entry, with
				// the IHashObject result given to onSuccess. The synchronous overload below must
				// send the same entry.
				this.Invoke("GetBranchLimits", new HashObject(new string[]{"parid"}, new object[]{parid}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="parid"></param>
			/// <returns></returns>			
			public IHashObject  GetBranchLimits(string parid){ 
				// Returns the result of Invoke<IHashObject> directly to the caller.
				return  this.Invoke<IHashObject>("GetBranchLimits", new HashObject(new string[]{"parid"}, new object[]{parid}));
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="obj"></param>
			/// <param name="pagerId"></param>
			/// <param name="onSuccess"></param>
			public void  Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess){
				// Delete sends obj whole together with pagerId, and the bool result comes back
				// through onSuccess.
				this.Invoke("Delete", new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId}), onSuccess, null);
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="BaseType"></param>
			/// <param name="typeid"></param>
			/// <param name="onSuccess"></param>
			public void  BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess){
				// BranchType sends BaseType then typeid and has only the callback form.
				this.Invoke("BranchType", new HashObject(new string[]{"BaseType", "typeid"}, new object[]{BaseType, typeid}), onSuccess, null);
			}
			}
}

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    ///  往来汇总表_经营品种 服务代理类
    /// </summary>
    public class BcostStatServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Account.Proxy is opened a second time here, so BcostStatServiceProxy joins
        /// ZLfenzServiceProxy in that namespace.
        /// </summary>
        public BcostStatServiceProxy() : base("CarpaServer/CarpaServer.Account.BcostStatService.ajax")
        {
        }
			/// <summary>
			/// 
			/// </summary>
			/// <param name="Mode"></param>
			/// <param name="Btypeid"></param>
			/// <param name="Etypeid"></param>
			/// <param name="onSuccess"></param>
			public void  CheckGetData(string Mode, string Btypeid, string Etypeid, WebServiceSucceedEventHandler<int> onSuccess){
				// Mode, Btypeid and Etypeid are three strings paired by position with keys of the
				// same capitalised spelling. The int result comes back through onSuccess, and
				// there is no synchronous overload.
				this.Invoke("CheckGetData", new HashObject(new string[]{"Mode", "Btypeid", "Etypeid"}, new object[]{Mode, Btypeid, Etypeid}), onSuccess, null);
			}
			}
}
