/*
 * Client-side proxies that forward calls to server page services. Each class passes its base
 * constructor a path made of the server service's full type name followed by ".ajax". Each method
 * packs its arguments into a HashObject under the names the server reads, then hands the remote
 * method name and that object to base.Invoke. Most operations come in pairs: one form takes a
 * WebServiceSucceedEventHandler and passes it on with a null fourth argument, and the other
 * returns Invoke's result directly. Several classes add no methods and only fix the service path.
 * No class keeps fields of its own.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Carpa;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using CarpaServer.Sale;
using CarpaServer.Sale.Proxy;
using CarpaServer.QP.Vch;
using CarpaServer.QP.Vch.Proxy;
using CarpaServer.QP.Stat;
using CarpaServer.QP.Stat.Proxy;
using CarpaServer.QP.Repair;
using CarpaServer.QP.Repair.Proxy;
using CarpaServer.QP.Pose;
using CarpaServer.QP.Pose.Proxy;
using CarpaServer.QP.Nvip;
using CarpaServer.QP.Nvip.Proxy;
using CarpaServer.QP.Base;
using CarpaServer.QP.Base.Proxy;
using CarpaServer.Email;
using CarpaServer.Email.Proxy;
using CarpaServer.Controls;
using CarpaServer.Controls.Proxy;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.CarMgr;
using CarpaServer.CarMgr.Proxy;
using CarpaServer.Buy;
using CarpaServer.Buy.Proxy;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// Proxy for the accounting-period service. The string given to the base constructor selects
	/// the server service, so it must stay in step with that service's namespace and class name.
	/// </summary>
	public class AccountingPeriodServiceProxy: PageServiceProxy 
	{
		public AccountingPeriodServiceProxy()
			: base("CarpaServer/CarpaServer.Service.AccountingPeriodService.ajax")
		{
		}
		
		/// <summary>
		/// The key array and the value array pair up by position, so typeid, stypeid and cid must
		/// keep the same order in both. Otherwise a value would travel under another argument's
		/// name.
		/// </summary>
		public void CheckAssistValue(String typeid, String stypeid, int cid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("CheckAssistValue",  
	new HashObject(new String[] { "typeid", "stypeid", "cid" }, new Object[] { typeid, stypeid, cid }), onSuccess, null); 
		}
		/// <summary>
		/// Sends the same request as the handler form above, but hands back the Boolean from Invoke
		/// instead of passing it to a callback.
		/// </summary>
		public Boolean CheckAssistValue(String typeid, String stypeid, int cid)
		{
			return base.Invoke<Boolean>("CheckAssistValue",  
	new HashObject(new String[] { "typeid", "stypeid", "cid" }, new Object[] { typeid, stypeid, cid })); 
		}
			
		/// <summary>
		/// The whole param object goes as one value under the single key "param". The server
		/// therefore receives it nested rather than as separate fields. Only the callback form
		/// exists.
		/// </summary>
		public void doBatchInsert(IHashObject param, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("doBatchInsert",  
	new HashObject(new String[] { "param" }, new Object[] { param }), onSuccess, null); 
		}
	
		/// <summary>
		/// The server's Save(param, cid) takes the rows and the currency out of par, where they stand
		/// under the names of AccountingPeriodPageHelper.Save(list, cid).
		/// </summary>
		public void Save(IHashObject par, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			// Only two entries of par are read. For example, par holding "list", "cid" and "x"
			// sends "param" = par["list"] and "cid" = par["cid"], and "x" is dropped.
			base.Invoke<Boolean>("Save",  
	new HashObject(new String[] { "param", "cid" }, new Object[] { par["list"], par["cid"] }), onSuccess, null); 
		}
		/// <summary>
		/// Uses the same "list"-to-"param" renaming as the callback overload; a change to one
		/// mapping has to be made in both.
		/// </summary>
		public Boolean Save(IHashObject par)
		{
			return base.Invoke<Boolean>("Save",  
	new HashObject(new String[] { "param", "cid" }, new Object[] { par["list"], par["cid"] })); 
		}
			
		/// <summary>
		/// par is wrapped whole under the key "par" rather than spread into separate keys.
		/// </summary>
		public void GetAccountType(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetAccountType",  
	new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null); 
		}
		public IHashObject GetAccountType(IHashObject par)
		{
			return base.Invoke<IHashObject>("GetAccountType",  
	new HashObject(new String[] { "par" }, new Object[] { par })); 
		}
			
		/// <summary>
		/// The keys keep their exact casing: "stypeId" here, "stypeid" and "stypeID" in later
		/// methods. The key string is the name sent with the value, so these casings are not
		/// interchangeable.
		/// </summary>
		public void GetCheckStartSFPeriodByStypeID(String stypeId, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("GetCheckStartSFPeriodByStypeID",  
	new HashObject(new String[] { "stypeId" }, new Object[] { stypeId }), onSuccess, null); 
		}
		public Boolean GetCheckStartSFPeriodByStypeID(String stypeId)
		{
			return base.Invoke<Boolean>("GetCheckStartSFPeriodByStypeID",  
	new HashObject(new String[] { "stypeId" }, new Object[] { stypeId })); 
		}
			
		/// <summary>
		/// Only the callback form exists, so a caller that needs the rate must wait for onSuccess.
		/// The key is spelled "cId".
		/// </summary>
		public void GetExchange(int cId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetExchange",  
	new HashObject(new String[] { "cId" }, new Object[] { cId }), onSuccess, null); 
		}
			
		/// <summary>
		/// Sends the object o and the cid as two separate keys, in this order.
		/// </summary>
		public void IsStockFunction(IHashObject o, int cid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IsStockFunction",  
	new HashObject(new String[] { "o", "cid" }, new Object[] { o, cid }), onSuccess, null); 
		}
		public Boolean IsStockFunction(IHashObject o, int cid)
		{
			return base.Invoke<Boolean>("IsStockFunction",  
	new HashObject(new String[] { "o", "cid" }, new Object[] { o, cid })); 
		}
			
		/// <summary>
		/// The key is "stypeID" with a capital ID, unlike the neighbouring methods.
		/// </summary>
		public void doCheckStypeIsInitial(String stypeID, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("doCheckStypeIsInitial",  
	new HashObject(new String[] { "stypeID" }, new Object[] { stypeID }), onSuccess, null); 
		}
		public Boolean doCheckStypeIsInitial(String stypeID)
		{
			return base.Invoke<Boolean>("doCheckStypeIsInitial",  
	new HashObject(new String[] { "stypeID" }, new Object[] { stypeID })); 
		}
			
		public void IsStypeModify(String stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IsStypeModify",  
	new HashObject(new String[] { "stypeid" }, new Object[] { stypeid }), onSuccess, null); 
		}
		public Boolean IsStypeModify(String stypeid)
		{
			return base.Invoke<Boolean>("IsStypeModify",  
	new HashObject(new String[] { "stypeid" }, new Object[] { stypeid })); 
		}
			
		/// <summary>
		/// Unlike IsStypeModify, this has no returning overload; its result reaches the caller only
		/// through onSuccess.
		/// </summary>
		public void IsSelfVerify(String stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IsSelfVerify",  
	new HashObject(new String[] { "stypeid" }, new Object[] { stypeid }), onSuccess, null); 
		}
		
		/// <summary>
		/// The count-like int result comes back through the handler. par is sent nested under
		/// "par".
		/// </summary>
		public void ImportInitialDatabyTypeID(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("ImportInitialDatabyTypeID",  
	new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// Declares no operations of its own; it only binds the inherited PageServiceProxy members to
	/// this service path.
	/// </summary>
	public class PtypeItemSaleSearchInputServiceProxy: PageServiceProxy 
	{
		public PtypeItemSaleSearchInputServiceProxy()
			: base("CarpaServer/CarpaServer.Sale.PtypeItemSaleSearchInputService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// Proxy for the history service in QP.Vch; it pairs a list query with a single action call.
	/// </summary>
	public class QP_ShowHistoryBjServiceProxy: PageServiceProxy 
	{
		public QP_ShowHistoryBjServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Vch.QP_ShowHistoryBjService.ajax")
		{
		}
		
		/// <summary>
		/// Three string filters are sent under their own names, in the same order in both arrays,
		/// and the reply is typed as an IList.
		/// </summary>
		public void FindAllHistoryBj(String ktypeid, String stypeid, String billnumberid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("FindAllHistoryBj",  
	new HashObject(new String[] { "ktypeid", "stypeid", "billnumberid" }, new Object[] { ktypeid, stypeid, billnumberid }), onSuccess, null); 
		}
		public IList FindAllHistoryBj(String ktypeid, String stypeid, String billnumberid)
		{
			return base.Invoke<IList>("FindAllHistoryBj",  
	new HashObject(new String[] { "ktypeid", "stypeid", "billnumberid" }, new Object[] { ktypeid, stypeid, billnumberid })); 
		}
			
		/// <summary>
		/// The argument travels under the key "has", matching the parameter name rather than a
		/// descriptive one.
		/// </summary>
		public void BackPick(IHashObject has, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("BackPick",  
	new HashObject(new String[] { "has" }, new Object[] { has }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class PTypePickingBillLineServiceProxy: PageServiceProxy 
	{
		public PTypePickingBillLineServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillLineService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class PickingBillServiceProxy: PageServiceProxy 
	{
		public PickingBillServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.PickingBillService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class ThreePacketsMxInputServiceProxy: PageServiceProxy 
	{
		public ThreePacketsMxInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsMxInputService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class QP_BInteAnsiInputServiceProxy: PageServiceProxy 
	{
		public QP_BInteAnsiInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.QP_BInteAnsiInputService.ajax")
		{
		}
	}
	/// <summary>
	/// Pairs a delete-by-id with a save call; both report an int result.
	/// </summary>
	public class IntercourseSettingServiceProxy: PageServiceProxy 
	{
		public IntercourseSettingServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.IntercourseSettingService.ajax")
		{
		}
		
		/// <summary>
		/// The id is an int here, and the reply comes back as an int through the handler.
		/// </summary>
		public void Delete(int id, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("Delete",  
	new HashObject(new String[] { "id" }, new Object[] { id }), onSuccess, null); 
		}
		public int Delete(int id)
		{
			return base.Invoke<int>("Delete",  
	new HashObject(new String[] { "id" }, new Object[] { id })); 
		}
			
		/// <summary>
		/// obj is sent whole under "obj", and the int result comes back through the handler.
		/// </summary>
		public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("SaveData",  
	new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null); 
		}
		public int SaveData(IHashObject obj)
		{
			return base.Invoke<int>("SaveData",  
	new HashObject(new String[] { "obj" }, new Object[] { obj })); 
		}
	}
}
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class ToolsQueryDetailInputServiceProxy: PageServiceProxy 
	{
		public ToolsQueryDetailInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.ToolsQueryDetailInputService.ajax")
		{
		}
	}
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class RepairJdCarTimesInputServiceProxy: PageServiceProxy 
	{
		public RepairJdCarTimesInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.RepairJdCarTimesInputService.ajax")
		{
		}
	}
	public class FirstMaintainReachDateAlertServiceProxy: PageServiceProxy 
	{
		public FirstMaintainReachDateAlertServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.FirstMaintainReachDateAlertService.ajax")
		{
		}
		
		/// <summary>
		/// The key is "PagerId" with capitals, as written in the parameter name. The reply is typed
		/// as an IList.
		/// </summary>
		public void getAllDataTable(String PagerId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("getAllDataTable",  
	new HashObject(new String[] { "PagerId" }, new Object[] { PagerId }), onSuccess, null); 
		}
	}
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class ExpireNoCompleteConditionServiceProxy: PageServiceProxy 
	{
		public ExpireNoCompleteConditionServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.ExpireNoCompleteConditionService.ajax")
		{
		}
	}
	public class BalanceBillQueryServiceProxy: PageServiceProxy 
	{
		public BalanceBillQueryServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.BalanceBillQueryService.ajax")
		{
		}
		
		/// <summary>
		/// Uses the non-generic Invoke and handler, so no typed value is handed back. The key is
		/// spelled "billnumerid", and that exact spelling is what the request carries.
		/// </summary>
		public void BalanceKickback(String billnumerid, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("BalanceKickback",  
	new HashObject(new String[] { "billnumerid" }, new Object[] { billnumerid }), onSuccess, null); 
		}
			
		/// <summary>
		/// Shares BalanceKickback's key "billnumerid" and its untyped handler form.
		/// </summary>
		public void ReBanlance(String billnumerid, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("ReBanlance",  
	new HashObject(new String[] { "billnumerid" }, new Object[] { billnumerid }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class PosSaleSerialQueryServiceProxy: PageServiceProxy 
	{
		public PosSaleSerialQueryServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Pose.PosSaleSerialQueryService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class QpVipCardTypeChangeQueryInputServiceProxy: PageServiceProxy 
	{
		public QpVipCardTypeChangeQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardTypeChangeQueryInputService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Base.Proxy
{
	public class TransportModesEditServiceProxy: PageServiceProxy 
	{
		public TransportModesEditServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.TransportModesEditService.ajax")
		{
		}
		
		/// <summary>
		/// pdata is sent nested under "pdata", and the reply is read as an IHashObject.
		/// </summary>
		public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("getBase",  
	new HashObject(new String[] { "pdata" }, new Object[] { pdata }), onSuccess, null); 
		}
		public IHashObject getBase(IHashObject pdata)
		{
			return base.Invoke<IHashObject>("getBase",  
	new HashObject(new String[] { "pdata" }, new Object[] { pdata })); 
		}
			
		/// <summary>
		/// Only the callback form exists. The int result differs from
		/// SuccorChargeItemsEditServiceProxy.SaveData, which expects no typed value.
		/// </summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("SaveData",  
	new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null); 
		}
			
		/// <summary>
		/// The key "BTypeId" keeps its capital letters exactly as in the parameter name.
		/// </summary>
		public void GetBTypeInfo(String BTypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetBTypeInfo",  
	new HashObject(new String[] { "BTypeId" }, new Object[] { BTypeId }), onSuccess, null); 
		}
		public IHashObject GetBTypeInfo(String BTypeId)
		{
			return base.Invoke<IHashObject>("GetBTypeInfo",  
	new HashObject(new String[] { "BTypeId" }, new Object[] { BTypeId })); 
		}
	}
	/// <summary>
	/// Proxy with a single save operation.
	/// </summary>
	public class SuccorChargeItemsEditServiceProxy: PageServiceProxy 
	{
		public SuccorChargeItemsEditServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.SuccorChargeItemsEditService.ajax")
		{
		}
		
		/// <summary>
		/// Calls the non-generic Invoke, so onSuccess receives no typed result, unlike the SaveData
		/// of TransportModesEditServiceProxy.
		/// </summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("SaveData",  
	new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.OtherInOutBill.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class SearchOtherInBillTreeServiceProxy: PageServiceProxy 
	{
		public SearchOtherInBillTreeServiceProxy()
			: base("CarpaServer/CarpaServer.OtherInOutBill.SearchOtherInBillTreeService.ajax")
		{
		}
	}
}
namespace CarpaServer.InventoryStatistics.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class InventoryStatisticsDisplayServiceProxy: PageServiceProxy 
	{
		public InventoryStatisticsDisplayServiceProxy()
			: base("CarpaServer/CarpaServer.InventoryStatistics.InventoryStatisticsDisplayService.ajax")
		{
		}
	}
}
namespace CarpaServer.Email.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class WriteMailServiceProxy: PageServiceProxy 
	{
		public WriteMailServiceProxy()
			: base("CarpaServer/CarpaServer.Email.WriteMailService.ajax")
		{
		}
	}
}
namespace CarpaServer.Controls.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class FilterControlPageServiceProxy: PageServiceProxy 
	{
		public FilterControlPageServiceProxy()
			: base("CarpaServer/CarpaServer.Controls.FilterControlPageService.ajax")
		{
		}
	}
}
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class SelectorPtypeUnitServiceProxy: PageServiceProxy 
	{
		public SelectorPtypeUnitServiceProxy()
			: base("CarpaServer/CarpaServer.Common.SelectorPtypeUnitService.ajax")
		{
		}
	}
	public class AcVoucherGroupDSelectorServiceProxy: PageServiceProxy 
	{
		public AcVoucherGroupDSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Common.AcVoucherGroupDSelectorService.ajax")
		{
		}
		
		/// <summary>
		/// The filter object is sent whole under "obj", and the matches come back typed as an
		/// IList.
		/// </summary>
		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("doFilter",  
	new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null); 
		}
		public IList doFilter(IHashObject obj)
		{
			return base.Invoke<IList>("doFilter",  
	new HashObject(new String[] { "obj" }, new Object[] { obj })); 
		}
	}
}
namespace CarpaServer.CarMgr.Proxy
{
	/// <summary>
	/// Declares no methods; only the service path is fixed here.
	/// </summary>
	public class CarSelectorServiceProxy: PageServiceProxy 
	{
		public CarSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.CarMgr.CarSelectorService.ajax")
		{
		}
	}
}
namespace CarpaServer.Buy.Proxy
{
	public class BuyRequestBillQueryServiceProxy: PageServiceProxy 
	{
		public BuyRequestBillQueryServiceProxy()
			: base("CarpaServer/CarpaServer.Buy.BuyRequestBillQueryService.ajax")
		{
		}
		
		/// <summary>
		/// Several bill ids travel as one String under "billnumberidlist". Any splitting happens
		/// outside this proxy, and the handler receives no typed value.
		/// </summary>
		public void DelBill(String billnumberidlist, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DelBill",  
	new HashObject(new String[] { "billnumberidlist" }, new Object[] { billnumberidlist }), onSuccess, null); 
		}
			
		/// <summary>
		/// Sends a single bill id, and the Boolean answer comes back through the callback.
		/// </summary>
		public void IsRequestCanEdit(String billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("IsRequestCanEdit",  
	new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid }), onSuccess, null); 
		}
		public Boolean IsRequestCanEdit(String billnumberid)
		{
			return base.Invoke<Boolean>("IsRequestCanEdit",  
	new HashObject(new String[] { "billnumberid" }, new Object[] { billnumberid })); 
		}
			
		/// <summary>
		/// data and flag are sent as two keys. The handler receives the String the server returns.
		/// </summary>
		public void BatchExecOrder(String data, int flag, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("BatchExecOrder",  
	new HashObject(new String[] { "data", "flag" }, new Object[] { data, flag }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.Base.Proxy
{
	public class UserGroupListServiceProxy: PageServiceProxy 
	{
		public UserGroupListServiceProxy()
			: base("CarpaServer/CarpaServer.Base.UserGroupListService.ajax")
		{
		}
		
		/// <summary>
		/// The group id is passed as a String here, not an int, and the int reply arrives through
		/// onSuccess.
		/// </summary>
		public void deleteGroup(String id, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("deleteGroup",  
	new HashObject(new String[] { "id" }, new Object[] { id }), onSuccess, null); 
		}
			
		/// <summary>
		/// Sends the group id together with an IList of operators. The two keys stay paired by
		/// position with their values.
		/// </summary>
		public void addOperator(String id, IList list, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("addOperator",  
	new HashObject(new String[] { "id", "list" }, new Object[] { id, list }), onSuccess, null); 
		}
			
		/// <summary>
		/// Takes only the list, with no group id, and expects a Boolean reply.
		/// </summary>
		public void deleteOperator(IList list, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("deleteOperator",  
	new HashObject(new String[] { "list" }, new Object[] { list }), onSuccess, null); 
		}
	}
	public class UpdateCustomPlusItemServiceProxy: PageServiceProxy 
	{
		public UpdateCustomPlusItemServiceProxy()
			: base("CarpaServer/CarpaServer.Base.UpdateCustomPlusItemService.ajax")
		{
		}
		
		/// <summary>
		/// pid is sent as a String, and the reply is typed as an IList.
		/// </summary>
		public void GetCustomPlusInfo(String pid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetCustomPlusInfo",  
	new HashObject(new String[] { "pid" }, new Object[] { pid }), onSuccess, null); 
		}
	}
	public class OM_PtypeClassListServiceProxy: PageServiceProxy 
	{
		public OM_PtypeClassListServiceProxy()
			: base("CarpaServer/CarpaServer.Base.OM_PtypeClassListService.ajax")
		{
		}
		
		/// <summary>
		/// Shares the name Delete with IntercourseSettingServiceProxy, but targets another service
		/// and sends an object under "obj" rather than an int id.
		/// </summary>
		public void Delete(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("Delete",  
	new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.Service.Proxy
{
	public class STypeInnerARTotalServiceProxy: PageServiceProxy 
	{
		public STypeInnerARTotalServiceProxy()
			: base("CarpaServer/CarpaServer.Service.STypeInnerARTotalService.ajax")
		{
		}
		
		/// <summary>
		/// The two ids are sent under "stypeid1" and "stypeid2" in this order, so swapping the
		/// arguments swaps what the server receives. The handler is untyped.
		/// </summary>
		public void DelItem(String stypeid1, String stypeid2, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DelItem",  
	new HashObject(new String[] { "stypeid1", "stypeid2" }, new Object[] { stypeid1, stypeid2 }), onSuccess, null); 
		}
	}
}
namespace CarpaServer.Vch.Proxy
{
	public class OMAttachQueryServiceProxy: PageServiceProxy 
	{
		public OMAttachQueryServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.OMAttachQueryService.ajax")
		{
		}
		
		/// <summary>
		/// The key "_params" keeps its leading underscore, matching the parameter name exactly. The
		/// reply is read as an IHashObject.
		/// </summary>
		public void GetBillAttachFiles(IHashObject _params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetBillAttachFiles",  
	new HashObject(new String[] { "_params" }, new Object[] { _params }), onSuccess, null); 
		}
	}
}
