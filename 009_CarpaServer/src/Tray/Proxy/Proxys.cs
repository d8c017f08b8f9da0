/*
 * Client-side proxies for server page services, with one class for each service. Each constructor
 * hands PageServiceProxy a service path made of the "CarpaServer/" prefix, the service's full
 * namespace and class name, and an ".ajax" suffix. Each remote operation is a call to base.Invoke
 * that passes the operation name as a string and a HashObject of named arguments. Some operations
 * have two overloads: one passes a WebServiceSucceedEventHandler and then null, and the other
 * returns Invoke's result. Other operations have only the callback form. The subclasses declare no
 * fields of their own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Threading;
using Carpa;
using Carpa.Net;
using Carpa.Controls;
using Carpa.Collections;
namespace CarpaServer.Tray.Proxy{
/// <summary>
/// Every operation in this class is declared twice, once as a callback overload and once as a
/// returning overload, and both send the same operation name and argument keys. A change to one
/// overload needs the same change in its pair.
/// </summary>
public class BackUpDataServiceProxy:PageServiceProxy{
public BackUpDataServiceProxy():base("CarpaServer/CarpaServer.Tray.BackUpDataService.ajax"){
}
public void DataBases(WebServiceSucceedEventHandler<IList> onSuccess){
// DataBases takes no arguments, so it sends an empty HashObject.
base.Invoke<IList>("DataBases",new HashObject(),onSuccess,null);
}
public IList DataBases(){
return base.Invoke<IList>("DataBases",new HashObject());
}
public void IsFileName(string pathInfo,WebServiceSucceedEventHandler<Boolean> onSuccess){
// The literal "pathInfo" names the argument in the request. It is a separate string from the C#
// parameter, so renaming the parameter leaves the key unchanged.
base.Invoke<Boolean>("IsFileName",new HashObject(new string[]{"pathInfo"},new object[]{pathInfo}),onSuccess,null);
}
/// <summary>
/// This overload returns Invoke's Boolean result directly to the caller instead of passing it to a
/// handler.
/// </summary>
public Boolean IsFileName(string pathInfo){
return base.Invoke<Boolean>("IsFileName",new HashObject(new string[]{"pathInfo"},new object[]{pathInfo}));
}
public void IsWebHostSepre(WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("IsWebHostSepre",new HashObject(),onSuccess,null);
}
public Boolean IsWebHostSepre(){
return base.Invoke<Boolean>("IsWebHostSepre",new HashObject());
}
/// <summary>
/// The whole pdata object is sent as one nested value under the single key "pdata", not spread out
/// as separate keys.
/// </summary>
public void backupData(IHashObject pdata,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("backupData",new HashObject(new string[]{"pdata"},new object[]{pdata}),onSuccess,null);
}
public Boolean backupData(IHashObject pdata){
return base.Invoke<Boolean>("backupData",new HashObject(new string[]{"pdata"},new object[]{pdata}));
}
/// <summary>
/// PathExists and DirectoryExists both send the key "datFileName" and differ only in the operation
/// name string.
/// </summary>
public void PathExists(string datFileName,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("PathExists",new HashObject(new string[]{"datFileName"},new object[]{datFileName}),onSuccess,null);
}
public Boolean PathExists(string datFileName){
return base.Invoke<Boolean>("PathExists",new HashObject(new string[]{"datFileName"},new object[]{datFileName}));
}
public void DirectoryExists(string datFileName,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("DirectoryExists",new HashObject(new string[]{"datFileName"},new object[]{datFileName}),onSuccess,null);
}
public Boolean DirectoryExists(string datFileName){
return base.Invoke<Boolean>("DirectoryExists",new HashObject(new string[]{"datFileName"},new object[]{datFileName}));
}
}}
namespace CarpaServer.Test.SQLiteDemo.Proxy{
/// <summary>
/// Only the constructor is declared here, so callers can use only what PageServiceProxy itself
/// offers against this service path.
/// </summary>
public class SEtypeSelectorServiceProxy:PageServiceProxy{
public SEtypeSelectorServiceProxy():base("CarpaServer/CarpaServer.Test.SQLiteDemo.SEtypeSelectorService.ajax"){
}
}}
namespace CarpaServer.Test.DiyUi.Proxy{
public class DiyDetailServiceProxy:PageServiceProxy{
public DiyDetailServiceProxy():base("CarpaServer/CarpaServer.Test.DiyUi.DiyDetailService.ajax"){
}
/// <summary>
/// The string billnumberid is sent unchanged under a key with the same spelling, even though the
/// operation name refers to a full name.
/// </summary>
public void FindAllProductByFullName(string billnumberid,WebServiceSucceedEventHandler<IList> onSuccess){
base.Invoke<IList>("FindAllProductByFullName",new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}),onSuccess,null);
}
public IList FindAllProductByFullName(string billnumberid){
return base.Invoke<IList>("FindAllProductByFullName",new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}));
}
}}
namespace CarpaServer.Stock.Proxy{
/// <summary>
/// This class and the two Stock proxies after it declare only their service paths.
/// </summary>
public class ShowGroupConditionServiceProxy:PageServiceProxy{
public ShowGroupConditionServiceProxy():base("CarpaServer/CarpaServer.Stock.ShowGroupConditionService.ajax"){
}
}
public class MultStockDetailServiceProxy:PageServiceProxy{
public MultStockDetailServiceProxy():base("CarpaServer/CarpaServer.Stock.MultStockDetailService.ajax"){
}
}
public class MultStockDetailConditionServiceProxy:PageServiceProxy{
public MultStockDetailConditionServiceProxy():base("CarpaServer/CarpaServer.Stock.MultStockDetailConditionService.ajax"){
}
}}
namespace CarpaServer.Stat.Proxy{
public class StatBossInputServiceProxy:PageServiceProxy{
public StatBossInputServiceProxy():base("CarpaServer/CarpaServer.Stat.StatBossInputService.ajax"){
}
}
public class SaleOrderCollectQueryInputServiceProxy:PageServiceProxy{
public SaleOrderCollectQueryInputServiceProxy():base("CarpaServer/CarpaServer.Stat.SaleOrderCollectQueryInputService.ajax"){
}
}
public class BtypeBuyBackLineServiceProxy:PageServiceProxy{
public BtypeBuyBackLineServiceProxy():base("CarpaServer/CarpaServer.Stat.BtypeBuyBackLineService.ajax"){
}
}}
namespace CarpaServer.Sale.Proxy{
public class SaleOrderQueryTypeServiceProxy:PageServiceProxy{
public SaleOrderQueryTypeServiceProxy():base("CarpaServer/CarpaServer.Sale.SaleOrderQueryTypeService.ajax"){
}
}}
namespace CarpaServer.SalePlan.Proxy{
public class SalePlanEtypeSeletorServiceProxy:PageServiceProxy{
public SalePlanEtypeSeletorServiceProxy():base("CarpaServer/CarpaServer.SalePlan.SalePlanEtypeSeletorService.ajax"){
}
}
/// <summary>
/// All five operations here have only the callback form, with no returning overload.
/// </summary>
public class EtypeSalePlanServiceProxy:PageServiceProxy{
public EtypeSalePlanServiceProxy():base("CarpaServer/CarpaServer.SalePlan.EtypeSalePlanService.ajax"){
}
public void getPlanTimeDetial(string planid,WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("getPlanTimeDetial",new HashObject(new string[]{"planid"},new object[]{planid}),onSuccess,null);
}
/// <summary>
/// This call uses the non-generic Invoke and handler, so the caller gets no typed result. Keys and
/// values are paired by position: ifuse with ifuse, id with id, and fullname with fullname.
/// </summary>
public void updateIfuse(string ifuse,string id,string fullname,WebServiceSucceedEventHandler onSuccess){
base.Invoke("updateIfuse",new HashObject(new string[]{"ifuse","id","fullname"},new object[]{ifuse,id,fullname}),onSuccess,null);
}
public void ifexistsPlan(string id,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("ifexistsPlan",new HashObject(new string[]{"id"},new object[]{id}),onSuccess,null);
}
/// <summary>
/// DelPlan follows the same untyped pattern as updateIfuse and pairs "id" and "fullname" by
/// position.
/// </summary>
public void DelPlan(string id,string fullname,WebServiceSucceedEventHandler onSuccess){
base.Invoke("DelPlan",new HashObject(new string[]{"id","fullname"},new object[]{id,fullname}),onSuccess,null);
}
/// <summary>
/// This takes the same id and fullname as DelPlan but types its result as Boolean.
/// </summary>
public void saleplanifused(string id,string fullname,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("saleplanifused",new HashObject(new string[]{"id","fullname"},new object[]{id,fullname}),onSuccess,null);
}
}}
namespace CarpaServer.QP.Stat.Proxy{
public class StatRecepationServiceProxy:PageServiceProxy{
public StatRecepationServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.StatRecepationService.ajax"){
}
/// <summary>
/// The key keeps the capitalised spelling "BillNumberIdList". The key string, not any naming
/// convention, is what the request carries, and the result is typed int.
/// </summary>
public void DelBill(string BillNumberIdList,WebServiceSucceedEventHandler<int> onSuccess){
base.Invoke<int>("DelBill",new HashObject(new string[]{"BillNumberIdList"},new object[]{BillNumberIdList}),onSuccess,null);
}
}
public class PTypePickingBillLineServiceProxy:PageServiceProxy{
public PTypePickingBillLineServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillLineService.ajax"){
}
}
public class PickingBillServiceProxy:PageServiceProxy{
public PickingBillServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.PickingBillService.ajax"){
}
}
public class QP_BInteAnsiServiceProxy:PageServiceProxy{
public QP_BInteAnsiServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.QP_BInteAnsiService.ajax"){
}
}}
namespace CarpaServer.QP.Repair.Proxy{
public class RepairInterviewQueryServiceProxy:PageServiceProxy{
public RepairInterviewQueryServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.RepairInterviewQueryService.ajax"){
}
/// <summary>
/// The IHashObject argument is sent whole under the key "data".
/// </summary>
public void doDelete(IHashObject data,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("doDelete",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
public Boolean doDelete(IHashObject data){
return base.Invoke<Boolean>("doDelete",new HashObject(new string[]{"data"},new object[]{data}));
}
}
public class BackingOutQueryInputServiceProxy:PageServiceProxy{
public BackingOutQueryInputServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.BackingOutQueryInputService.ajax"){
}
}}
namespace CarpaServer.QP.Pose.Proxy{
public class PosStockInventoryQueryServiceProxy:PageServiceProxy{
public PosStockInventoryQueryServiceProxy():base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryQueryService.ajax"){
}
}}
namespace CarpaServer.QP.Nvip.Proxy{
public class QPVipCardCodeModifyServiceProxy:PageServiceProxy{
public QPVipCardCodeModifyServiceProxy():base("CarpaServer/CarpaServer.QP.Nvip.QPVipCardCodeModifyService.ajax"){
}
public void ReadVipCardInfo(string vipcardid,WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("ReadVipCardInfo",new HashObject(new string[]{"vipcardid"},new object[]{vipcardid}),onSuccess,null);
}
public IHashObject ReadVipCardInfo(string vipcardid){
return base.Invoke<IHashObject>("ReadVipCardInfo",new HashObject(new string[]{"vipcardid"},new object[]{vipcardid}));
}
/// <summary>
/// ChangeVipCardCode has only the callback form with an untyped handler, while ReadVipCardInfo
/// above also has a returning overload.
/// </summary>
public void ChangeVipCardCode(IHashObject data,WebServiceSucceedEventHandler onSuccess){
base.Invoke("ChangeVipCardCode",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
}}
namespace CarpaServer.QP.Base.Proxy{
public class YearCheckEditServiceProxy:PageServiceProxy{
public YearCheckEditServiceProxy():base("CarpaServer/CarpaServer.QP.Base.YearCheckEditService.ajax"){
}
/// <summary>
/// SaveData here has only the callback form and types its result as int.
/// </summary>
public void SaveData(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess){
base.Invoke<int>("SaveData",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
/// <summary>
/// The key "PlateNumber" is capitalised and must stay as it is, together with its twin in the
/// returning overload.
/// </summary>
public void GetBTypeInfo(string PlateNumber,WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("GetBTypeInfo",new HashObject(new string[]{"PlateNumber"},new object[]{PlateNumber}),onSuccess,null);
}
public IHashObject GetBTypeInfo(string PlateNumber){
return base.Invoke<IHashObject>("GetBTypeInfo",new HashObject(new string[]{"PlateNumber"},new object[]{PlateNumber}));
}
/// <summary>
/// getBase wraps its IHashObject under the key "pdata", the same way backupData does.
/// </summary>
public void getBase(IHashObject pdata,WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("getBase",new HashObject(new string[]{"pdata"},new object[]{pdata}),onSuccess,null);
}
public IHashObject getBase(IHashObject pdata){
return base.Invoke<IHashObject>("getBase",new HashObject(new string[]{"pdata"},new object[]{pdata}));
}
}}
namespace CarpaServer.PriceProtect.Proxy{
public class PTypeDbmSetServiceProxy:PageServiceProxy{
public PTypeDbmSetServiceProxy():base("CarpaServer/CarpaServer.PriceProtect.PTypeDbmSetService.ajax"){
}
/// <summary>
/// DelData sends its object under the key "obj" and types the result as int.
/// </summary>
public void DelData(IHashObject obj,WebServiceSucceedEventHandler<int> onSuccess){
base.Invoke<int>("DelData",new HashObject(new string[]{"obj"},new object[]{obj}),onSuccess,null);
}
}
public class PriceProtectSetDelServiceProxy:PageServiceProxy{
public PriceProtectSetDelServiceProxy():base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetDelService.ajax"){
}
/// <summary>
/// DelPriceProtect uses the same "obj" key and int result type as DelData above.
/// </summary>
public void DelPriceProtect(IHashObject obj,WebServiceSucceedEventHandler<int> onSuccess){
base.Invoke<int>("DelPriceProtect",new HashObject(new string[]{"obj"},new object[]{obj}),onSuccess,null);
}
}}
namespace CarpaServer.NewOA.Proxy{
public class BBS_ColArchitectureTemplateServiceProxy:PageServiceProxy{
public BBS_ColArchitectureTemplateServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ColArchitectureTemplateService.ajax"){
}
}}
namespace CarpaServer.ImportOCX.Proxy{
public class AXDBHelperServiceProxy:PageServiceProxy{
public AXDBHelperServiceProxy():base("CarpaServer/CarpaServer.ImportOCX.AXDBHelperService.ajax"){
}
/// <summary>
/// GetConfig sends an empty HashObject because the operation takes no arguments.
/// </summary>
public void GetConfig(WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("GetConfig",new HashObject(),onSuccess,null);
}
public IHashObject GetConfig(){
return base.Invoke<IHashObject>("GetConfig",new HashObject());
}
}}
namespace CarpaServer.Help.Proxy{
public class NotePadServiceProxy:PageServiceProxy{
public NotePadServiceProxy():base("CarpaServer/CarpaServer.Help.NotePadService.ajax"){
}
/// <summary>
/// The DateTime is placed into the HashObject as a value. How it is encoded for the request is left
/// to HashObject and Invoke.
/// </summary>
public void GetNotes(DateTime date,WebServiceSucceedEventHandler<IList> onSuccess){
base.Invoke<IList>("GetNotes",new HashObject(new string[]{"date"},new object[]{date}),onSuccess,null);
}
public IList GetNotes(DateTime date){
return base.Invoke<IList>("GetNotes",new HashObject(new string[]{"date"},new object[]{date}));
}
/// <summary>
/// This SaveData has an untyped handler, unlike the int-typed SaveData in
/// YearCheckEditServiceProxy.
/// </summary>
public void SaveData(IHashObject data,WebServiceSucceedEventHandler onSuccess){
base.Invoke("SaveData",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
}}
namespace CarpaServer.Common.Proxy{
public class NewAtypeSelectorServiceProxy:PageServiceProxy{
public NewAtypeSelectorServiceProxy():base("CarpaServer/CarpaServer.Common.NewAtypeSelectorService.ajax"){
}
}}
namespace CarpaServer.CarMgr.Proxy{
public class FeeBaseServiceProxy:PageServiceProxy{
public FeeBaseServiceProxy():base("CarpaServer/CarpaServer.CarMgr.FeeBaseService.ajax"){
}
/// <summary>
/// Delete has only the callback form and types its result as Boolean.
/// </summary>
public void Delete(IHashObject obj,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("Delete",new HashObject(new string[]{"obj"},new object[]{obj}),onSuccess,null);
}
}}
namespace CarpaServer.Base.Proxy{
public class StockLineServiceProxy:PageServiceProxy{
public StockLineServiceProxy():base("CarpaServer/CarpaServer.Base.StockLineService.ajax"){
}
public void Save(IHashObject obj,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("Save",new HashObject(new string[]{"obj"},new object[]{obj}),onSuccess,null);
}
/// <summary>
/// Two keys pair with two values by position. If the value array read pagerId then obj, each value
/// would go out under the other's key.
/// </summary>
public void Delete(IHashObject obj,string pagerId,WebServiceSucceedEventHandler<Boolean> onSuccess){
base.Invoke<Boolean>("Delete",new HashObject(new string[]{"obj","pagerId"},new object[]{obj,pagerId}),onSuccess,null);
}
}
public class UnitEditServiceProxy:PageServiceProxy{
public UnitEditServiceProxy():base("CarpaServer/CarpaServer.Base.UnitEditService.ajax"){
}
public void editUnit(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess){
base.Invoke<int>("editUnit",new HashObject(new string[]{"data"},new object[]{data}),onSuccess,null);
}
}
public class SearchMoreOperatorServiceProxy:PageServiceProxy{
public SearchMoreOperatorServiceProxy():base("CarpaServer/CarpaServer.Base.SearchMoreOperatorService.ajax"){
}
}
public class PtypeUnitSelectServiceProxy:PageServiceProxy{
public PtypeUnitSelectServiceProxy():base("CarpaServer/CarpaServer.Base.PtypeUnitSelectService.ajax"){
}
/// <summary>
/// The int id is boxed into the object array and sent under the key "id", with an untyped handler.
/// </summary>
public void doDel(int id,WebServiceSucceedEventHandler onSuccess){
base.Invoke("doDel",new HashObject(new string[]{"id"},new object[]{id}),onSuccess,null);
}
}}
namespace CarpaServer.ShopExchange.Proxy{
public class EshopFreightDownloadServiceProxy:PageServiceProxy{
public EshopFreightDownloadServiceProxy():base("CarpaServer/CarpaServer.ShopExchange.EshopFreightDownloadService.ajax"){
}
}}
namespace CarpaServer.PromoForBill.Proxy{
public class EnoughMinusTotalShowServiceProxy:PageServiceProxy{
public EnoughMinusTotalShowServiceProxy():base("CarpaServer/CarpaServer.PromoForBill.EnoughMinusTotalShowService.ajax"){
}
/// <summary>
/// The param object is sent whole under the key "param".
/// </summary>
public void GetRuleData(IHashObject param,WebServiceSucceedEventHandler<IHashObject> onSuccess){
base.Invoke<IHashObject>("GetRuleData",new HashObject(new string[]{"param"},new object[]{param}),onSuccess,null);
}
public IHashObject GetRuleData(IHashObject param){
return base.Invoke<IHashObject>("GetRuleData",new HashObject(new string[]{"param"},new object[]{param}));
}
}}
namespace CarpaServer.PriceProtect.Proxy{
/// <summary>
/// This block adds to the same PriceProtect.Proxy namespace that already holds
/// PTypeDbmSetServiceProxy and PriceProtectSetDelServiceProxy.
/// </summary>
public class PriceRuleInputServiceProxy:PageServiceProxy{
public PriceRuleInputServiceProxy():base("CarpaServer/CarpaServer.PriceProtect.PriceRuleInputService.ajax"){
}
}}
