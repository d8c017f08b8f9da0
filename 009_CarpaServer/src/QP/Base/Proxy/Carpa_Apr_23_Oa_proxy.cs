/*
 * Provides client-side proxies for server operations. Each class hands its base class a fixed path
 * ending in ".ajax". Each method packs its arguments into a HashObject, with a key named after
 * each parameter, and passes that object with an operation name string to the inherited Invoke.
 * Most classes derive from PageServiceProxy and add no methods, so the path is the only thing that
 * sets them apart; MsgUitlsProxy derives from WebServiceProxy instead. Callback methods hand
 * results to a WebServiceSucceedEventHandler, typed by result where one comes back, and one
 * overload returns its result directly. None of the classes declares fields, so any shared state
 * lives in the base classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    /// <summary>
    /// Declares no operations of its own, so its constructor path is its only content.
    /// </summary>
    public class SingleStockInputServiceProxy:PageServiceProxy{
		/// <summary>
		/// The path string goes unchanged to the base constructor, so editing it changes the target
		/// of every call made through an instance of this class.
		/// </summary>
		public SingleStockInputServiceProxy():base("CarpaServer/CarpaServer.QP.Base.SingleStockInputService.ajax"){}

    }
}
namespace CarpaServer.QP.Base.Proxy {
    public class RepairItemsLineServiceProxy:PageServiceProxy{
		public RepairItemsLineServiceProxy():base("CarpaServer/CarpaServer.QP.Base.RepairItemsLineService.ajax"){}

    }
}
namespace CarpaServer.QP.Base.Proxy {
    public class RepairItemsBatchModifyServiceProxy:PageServiceProxy{
		public RepairItemsBatchModifyServiceProxy():base("CarpaServer/CarpaServer.QP.Base.RepairItemsBatchModifyService.ajax"){}

           /// <summary>
           /// Sends data under the key "data" and hands the int result to onSuccess; the method
           /// itself returns nothing, so callers see the result only inside the callback.
           /// </summary>
           public void SaveBatchPrice(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess){
    	 // The operation is chosen by this string, not by the C# method name, so renaming the
    	 // method leaves the outgoing call unchanged.
    	 string operationName="SaveBatchPrice";
    	 
    	 // Keys and values are written in matching order, so a new parameter must be added at the
    	 // same position in both arrays.
    	 base.Invoke<int>(operationName,new HashObject(new string[]{
			"data"   
    	 },new object[]{
			data
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.QP.Base.Proxy {
    public class AutoTypeEditServiceProxy:PageServiceProxy{
		public AutoTypeEditServiceProxy():base("CarpaServer/CarpaServer.QP.Base.AutoTypeEditService.ajax"){}

           /// <summary>
           /// Callback form of ExistsFullName: the String result reaches the caller only through
           /// onSuccess.
           /// </summary>
           public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<System.String> onSuccess){
    	 string operationName="ExistsFullName";
    	 
    	 base.Invoke<System.String>(operationName,new HashObject(new string[]{
			"obj"   
    	 },new object[]{
			obj
    	 }),onSuccess);
         }
		   /// <summary>
		   /// Blocking counterpart of the overload above, with the same operation name and the same
		   /// "obj" key, but the value from Invoke is returned to the caller instead of going to a
		   /// handler.
		   /// </summary>
		   public System.String ExistsFullName(IHashObject obj)
           {
    	   string operationName="ExistsFullName";
    	 
    	   return base.Invoke<System.String>(operationName,new HashObject(new string[]{
			"obj"   
    	  },new object[]{
			obj
    	  }));
         }
           /// <summary>
           /// Add and Save below differ only in their operation name; both send obj under "obj" and
           /// expect a Boolean.
           /// </summary>
           public void Add(IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess){
    	 string operationName="Add";
    	 
    	 base.Invoke<System.Boolean>(operationName,new HashObject(new string[]{
			"obj"   
    	 },new object[]{
			obj
    	 }),onSuccess);
         }

           public void Save(IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess){
    	 string operationName="Save";
    	 
    	 base.Invoke<System.Boolean>(operationName,new HashObject(new string[]{
			"obj"   
    	 },new object[]{
			obj
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.NewOA.Proxy {
    public class BBS_ListTemplateServiceProxy:PageServiceProxy{
		public BBS_ListTemplateServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ListTemplateService.ajax"){}

    }
}
namespace CarpaServer.NewOA.Proxy {
    public class BBS_ColSaveAsRightTemplateInputNameServiceProxy:PageServiceProxy{
		public BBS_ColSaveAsRightTemplateInputNameServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ColSaveAsRightTemplateInputNameService.ajax"){}

    }
}
namespace CarpaServer.NewOA.Proxy {
    public class BBS_ColRightServiceProxy:PageServiceProxy{
		public BBS_ColRightServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ColRightService.ajax"){}

           /// <summary>
           /// Two arguments travel in one HashObject: "listObj" holds the list and "obj" holds the
           /// hash object, listed in that order in both arrays.
           /// </summary>
           public void BBSPower(IList listObj,IHashObject obj, WebServiceSucceedEventHandler<System.Boolean> onSuccess){
    	 string operationName="BBSPower";
    	 
    	 base.Invoke<System.Boolean>(operationName,new HashObject(new string[]{
			"listObj","obj"   
    	 },new object[]{
			listObj,obj
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.Proxy {
    /// <summary>
    /// Derives from WebServiceProxy rather than PageServiceProxy, unlike every other class here.
    /// </summary>
    public class MsgUitlsProxy:WebServiceProxy{
		public MsgUitlsProxy():base("CarpaServer/CarpaServer.MsgUitls.ajax"){}

           /// <summary>
           /// Takes no arguments, so Invoke receives a HashObject built from two empty arrays
           /// rather than null.
           /// </summary>
           public void GetUserNewMessageCountService(WebServiceSucceedEventHandler<System.Int32> onSuccess){
    	 string operationName="GetUserNewMessageCountService";
    	 
    	 base.Invoke<System.Int32>(operationName,new HashObject(new string[]{
			   
    	 },new object[]{
			
    	 }),onSuccess);
         }
           /// <summary>
           /// Uses the same empty-argument form, with the result arriving as an IHashObject.
           /// </summary>
           public void GetLoginUser(WebServiceSucceedEventHandler<IHashObject> onSuccess){
    	 string operationName="GetLoginUser";
    	 
    	 base.Invoke<IHashObject>(operationName,new HashObject(new string[]{
			   
    	 },new object[]{
			
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.GiveBill.Proxy {
    public class ETypeGiveLineServiceProxy:PageServiceProxy{
		public ETypeGiveLineServiceProxy():base("CarpaServer/CarpaServer.GiveBill.ETypeGiveLineService.ajax"){}

    }
}
namespace CarpaServer.GiveBill.Proxy {
    public class ETypeGiveDetailServiceProxy:PageServiceProxy{
		public ETypeGiveDetailServiceProxy():base("CarpaServer/CarpaServer.GiveBill.ETypeGiveDetailService.ajax"){}

    }
}
namespace CarpaServer.GiveBill.Proxy {
    public class ConditionInputServiceProxy:PageServiceProxy{
		public ConditionInputServiceProxy():base("CarpaServer/CarpaServer.GiveBill.ConditionInputService.ajax"){}

    }
}
namespace CarpaServer.Common.Proxy {
    public class sendNoteServiceProxy:PageServiceProxy{
		public sendNoteServiceProxy():base("CarpaServer/CarpaServer.Common.sendNoteService.ajax"){}

    }
}
namespace CarpaServer.Common.Proxy {
    public class SelectRepairReceiveServiceProxy:PageServiceProxy{
		public SelectRepairReceiveServiceProxy():base("CarpaServer/CarpaServer.Common.SelectRepairReceiveService.ajax"){}

           /// <summary>
           /// All five values are strings, including begindate and nflag, so any formatting of
           /// dates or flags must be done by the caller before this call.
           /// </summary>
           public void SaveUserConfigData(System.String url,System.String loadbilltype,System.String begindate,System.String loadbillstate,System.String nflag, WebServiceSucceedEventHandler onSuccess){
    	 string operationName="SaveUserConfigData";
    	 
    	 // Uses the non-generic Invoke with an untyped WebServiceSucceedEventHandler, so onSuccess
    	 // receives no typed result.
    	 base.Invoke(operationName,new HashObject(new string[]{
			"url","loadbilltype","begindate","loadbillstate","nflag"   
    	 },new object[]{
			url,loadbilltype,begindate,loadbillstate,nflag
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.Common.Proxy {
    public class PtypeSelectorFilterServiceProxy:PageServiceProxy{
		public PtypeSelectorFilterServiceProxy():base("CarpaServer/CarpaServer.Common.PtypeSelectorFilterService.ajax"){}

    }
}
namespace CarpaServer.Common.Proxy {
    public class LogInnerFilterServiceProxy:PageServiceProxy{
		public LogInnerFilterServiceProxy():base("CarpaServer/CarpaServer.Common.LogInnerFilterService.ajax"){}

    }
}
namespace CarpaServer.Commission.Proxy {
    public class NewJ_Js_CommissionLineBaseServiceProxy:PageServiceProxy{
		public NewJ_Js_CommissionLineBaseServiceProxy():base("CarpaServer/CarpaServer.Commission.NewJ_Js_CommissionLineBaseService.ajax"){}

           /// <summary>
           /// The same getHaveData operation appears in another commission proxy below, but each
           /// sends queryParams to its own path, so one operation name reaches two services.
           /// </summary>
           public void getHaveData(IHashObject queryParams, WebServiceSucceedEventHandler<System.Boolean> onSuccess){
    	 string operationName="getHaveData";
    	 
    	 base.Invoke<System.Boolean>(operationName,new HashObject(new string[]{
			"queryParams"   
    	 },new object[]{
			queryParams
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.Commission.Proxy {
    public class NewJ_Js_CommissionDetailBaseServiceProxy:PageServiceProxy{
		public NewJ_Js_CommissionDetailBaseServiceProxy():base("CarpaServer/CarpaServer.Commission.NewJ_Js_CommissionDetailBaseService.ajax"){}

    }
}
namespace CarpaServer.Commission.Proxy {
    public class NewB_Js_CommissionListBaseServiceProxy:PageServiceProxy{
		public NewB_Js_CommissionListBaseServiceProxy():base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionListBaseService.ajax"){}

           /// <summary>
           /// Sends queryParams under the key "queryParams" and hands the Boolean result to
           /// onSuccess, just as the line-base proxy does, but through this class's own path.
           /// </summary>
           public void getHaveData(IHashObject queryParams, WebServiceSucceedEventHandler<System.Boolean> onSuccess){
    	 string operationName="getHaveData";
    	 
    	 base.Invoke<System.Boolean>(operationName,new HashObject(new string[]{
			"queryParams"   
    	 },new object[]{
			queryParams
    	 }),onSuccess);
         }

    }
}
namespace CarpaServer.Commission.Proxy {
    public class Js_ProductFbServiceProxy:PageServiceProxy{
		public Js_ProductFbServiceProxy():base("CarpaServer/CarpaServer.Commission.Js_ProductFbService.ajax"){}

    }
}
namespace CarpaServer.Commission.Proxy {
    public class CommissionBpLineBaseServiceProxy:PageServiceProxy{
		public CommissionBpLineBaseServiceProxy():base("CarpaServer/CarpaServer.Commission.CommissionBpLineBaseService.ajax"){}

    }
}
namespace CarpaServer.Buy.Proxy {
    public class BuyQueryDetailBaseServiceProxy:PageServiceProxy{
		public BuyQueryDetailBaseServiceProxy():base("CarpaServer/CarpaServer.Buy.BuyQueryDetailBaseService.ajax"){}

    }
}
namespace CarpaServer.Base.Proxy {
    public class SelectUnitServiceProxy:PageServiceProxy{
		public SelectUnitServiceProxy():base("CarpaServer/CarpaServer.Base.SelectUnitService.ajax"){}

           /// <summary>
           /// Like SaveUserConfigData, uses the non-generic Invoke, so onSuccess gets no typed
           /// result, while obj is sent under the key "obj".
           /// </summary>
           public void DelUnit(IHashObject obj, WebServiceSucceedEventHandler onSuccess){
    	 string operationName="DelUnit";
    	 
    	 base.Invoke(operationName,new HashObject(new string[]{
			"obj"   
    	 },new object[]{
			obj
    	 }),onSuccess);
         }

    }
}
