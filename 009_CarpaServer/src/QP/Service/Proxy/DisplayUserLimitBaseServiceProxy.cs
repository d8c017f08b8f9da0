/*
 * Gives client code typed entry points to remote page services. Each class binds one service
 * address through its base constructor. Each method packs its arguments into a HashObject keyed by
 * name and passes it, with the remote method's name, to the inherited Invoke. Methods that take a
 * WebServiceSucceedEventHandler deliver the reply through that callback. Their same-named
 * overloads without the handler call Invoke<T> and return the reply as the method's value. The
 * classes declare no fields, so they hold no state of their own beyond what their base class
 * keeps.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Service.Proxy
{
	/// <summary>
	/// Wraps seven remote methods of DisplayUserLimitBaseService. Five of them come in both a
	/// callback form and a returning form, while getPriceNameSet and Save exist only with a
	/// callback.
	/// </summary>
	public class DisplayUserLimitBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The address is the server class's full name, prefixed with CarpaServer/ and ending in
		/// .ajax. In this code it is the only link between the proxy and its endpoint, so moving or
		/// renaming the server class means editing this string.
		/// </summary>
		public DisplayUserLimitBaseServiceProxy() : base("CarpaServer/CarpaServer.QP.Service.DisplayUserLimitBaseService.ajax")
		{
		}

		public void getPriceNameSet(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Sends no arguments, only an empty HashObject; the list arrives solely through
			// onSuccess because no returning overload exists.
			Invoke("getPriceNameSet", new HashObject(), onSuccess, null);
		}

		public void GetPageList(int plugId, int type, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Keys and values are paired by position, so both arrays must keep the same order and
			// length. GetPageList(5, 2) sends plugId=5 and type=2, but reordering only the values
			// array would send plugId=2.
			Invoke("GetPageList", new HashObject(new string[]{"plugId", "type"}, new object[]{plugId, type}), onSuccess, null);
		}

		public IList GetPageList(int plugId, int type)
		{
			// Builds the same request as the callback overload, but hands the IList back as the
			// return value instead of to a handler.
			return Invoke<IList>("GetPageList", new HashObject(new string[]{"plugId", "type"}, new object[]{plugId, type}));
		}

		public void GetTabPage(int plugid, int plugmenuid, bool setGroupLimit, string type, string etypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Here the keys are lower-case plugid and plugmenuid, unlike plugId in GetPageList.
			// Each key is sent exactly as spelled, so changing its case changes the request.
			Invoke("GetTabPage", new HashObject(new string[]{"plugid", "plugmenuid", "setGroupLimit", "type", "etypeid"}, new object[]{plugid, plugmenuid, setGroupLimit, type, etypeid}), onSuccess, null);
		}

		public IList GetTabPage(int plugid, int plugmenuid, bool setGroupLimit, string type, string etypeid)
		{
			// Repeats the five keys in the same order as the callback form, so any change to one
			// overload's arguments must be copied to the other.
			return Invoke<IList>("GetTabPage", new HashObject(new string[]{"plugid", "plugmenuid", "setGroupLimit", "type", "etypeid"}, new object[]{plugid, plugmenuid, setGroupLimit, type, etypeid}));
		}

		public void GetPageType(int plugId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// A single key/value pair; the returning overload below builds an identical
			// HashObject.
			Invoke("GetPageType", new HashObject(new string[]{"plugId"}, new object[]{plugId}), onSuccess, null);
		}

		public IList GetPageType(int plugId)
		{
			return Invoke<IList>("GetPageType", new HashObject(new string[]{"plugId"}, new object[]{plugId}));
		}

		public void GetPosIsStartValue(WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke("GetPosIsStartValue", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// The returning form of the call above; both send an empty HashObject and differ only in
		/// how the int reaches the caller.
		/// </summary>
		public int GetPosIsStartValue()
		{
			return Invoke<int>("GetPosIsStartValue", new HashObject());
		}

		public void SureBySubName(WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke("SureBySubName", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// Like GetPosIsStartValue, this sends no arguments and yields an int, either through the
		/// callback or as the return value.
		/// </summary>
		public int SureBySubName()
		{
			return Invoke<int>("SureBySubName", new HashObject());
		}

		/// <summary>
		/// Both IHashObjects travel under the keys data and PlugLimit, with the second key
		/// capitalised as written. The bool outcome is only available through onSuccess.
		/// </summary>
		public void Save(IHashObject data, IHashObject PlugLimit, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("Save", new HashObject(new string[]{"data", "PlugLimit"}, new object[]{data, PlugLimit}), onSuccess, null);
		}
	}
}
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// This proxy and the four after it in this namespace only bind an address and add no methods,
	/// so anything callable on them comes from PageServiceProxy.
	/// </summary>
	public class RepairEmployeeAnsiLineServiceProxy : PageServiceProxy
	{
		public RepairEmployeeAnsiLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairEmployeeAnsiLineService.ajax")
		{
		}
	}

	public class InsurancePtypeListServiceProxy : PageServiceProxy
	{
		public InsurancePtypeListServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsurancePtypeListService.ajax")
		{
		}
	}

	public class InsuranceBillQueryServiceProxy : PageServiceProxy
	{
		public InsuranceBillQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.InsuranceBillQueryService.ajax")
		{
		}
	}

	public class CentChangeInputServiceProxy : PageServiceProxy
	{
		public CentChangeInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.CentChangeInputService.ajax")
		{
		}
	}

	public class carWashCheckServiceProxy : PageServiceProxy
	{
		public carWashCheckServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.carWashCheckService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// Sits in the QP.Base proxy namespace and follows the same address pattern, naming
	/// CarpaServer.QP.Base.RepairAutoInfoLineService.
	/// </summary>
	public class RepairAutoInfoLineServiceProxy : PageServiceProxy
	{
		public RepairAutoInfoLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoLineService.ajax")
		{
		}
	}
}
namespace CarpaServer.NewOA.Proxy
{
	/// <summary>
	/// Offers three callback-only calls. DelImg yields an IHashObject, while Save and ProduceDel
	/// yield a bool.
	/// </summary>
	public class CPCX_LunTanEditServiceProxy : PageServiceProxy
	{
		public CPCX_LunTanEditServiceProxy() : base("CarpaServer/CarpaServer.NewOA.CPCX_LunTanEditService.ajax")
		{
		}

		/// <summary>
		/// DelImg and ProduceDel both wrap their argument under the key obj, while Save uses data,
		/// so the keys are not interchangeable between these methods.
		/// </summary>
		public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("DelImg", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}

		public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}

		public void ProduceDel(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("ProduceDel", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
	}

	public class BBS_InviteViewServiceProxy : PageServiceProxy
	{
		public BBS_InviteViewServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_InviteViewService.ajax")
		{
		}

		/// <summary>
		/// Sends an empty HashObject and receives an IHashObject through the callback; there is no
		/// returning overload.
		/// </summary>
		public void NextMsgList(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("NextMsgList", new HashObject(), onSuccess, null);
		}
	}

	public class BBS_FullTextSearchServiceProxy : PageServiceProxy
	{
		public BBS_FullTextSearchServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_FullTextSearchService.ajax")
		{
		}
	}

	/// <summary>
	/// Derives from OAUtilsClientServiceProxy rather than PageServiceProxy, yet passes its address
	/// to the base constructor in the same way.
	/// </summary>
	public class FullTextSearchResultHelperProxy : OAUtilsClientServiceProxy
	{
		public FullTextSearchResultHelperProxy() : base("CarpaServer/CarpaServer.NewOA.FullTextSearchResultHelper.ajax")
		{
		}
	}

	/// <summary>
	/// Also built on OAUtilsClientServiceProxy, and adds two callback-only calls on top of that
	/// base.
	/// </summary>
	public class BBS_ColAdjustSortOrder1ServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_ColAdjustSortOrder1ServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColAdjustSortOrder1Service.ajax")
		{
		}

		public void GetChildDataTable(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke("GetChildDataTable", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
		}

		/// <summary>
		/// Uses the non-generic WebServiceSucceedEventHandler, so success delivers no typed result,
		/// unlike GetChildDataTable's IList.
		/// </summary>
		public void UpdateCatalog(IList list, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("UpdateCatalog", new HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
		}
	}
}
namespace CarpaServer.LendBorrow.Proxy
{
	public class LendBorrowSearchFilterServiceProxy : PageServiceProxy
	{
		public LendBorrowSearchFilterServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.LendBorrowSearchFilterService.ajax")
		{
		}
	}
}
namespace CarpaServer.GiveBill.Proxy
{
	public class BTypeGiveMeDetailServiceProxy : PageServiceProxy
	{
		public BTypeGiveMeDetailServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.BTypeGiveMeDetailService.ajax")
		{
		}
	}
}
namespace CarpaServer.Common.Proxy
{
	public class ShowSortConditionServiceProxy : PageServiceProxy
	{
		public ShowSortConditionServiceProxy() : base("CarpaServer/CarpaServer.Common.ShowSortConditionService.ajax")
		{
		}
	}

	public class ShowLineConditionServiceProxy : PageServiceProxy
	{
		public ShowLineConditionServiceProxy() : base("CarpaServer/CarpaServer.Common.ShowLineConditionService.ajax")
		{
		}
	}

	public class SendNoteTelInputServiceProxy : PageServiceProxy
	{
		public SendNoteTelInputServiceProxy() : base("CarpaServer/CarpaServer.Common.SendNoteTelInputService.ajax")
		{
		}
	}

	public class SelectRepairCallServiceProxy : PageServiceProxy
	{
		public SelectRepairCallServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectRepairCallService.ajax")
		{
		}

		/// <summary>
		/// All five values are strings, including begindate, so the caller chooses the date's text
		/// form. The handler is non-generic, so success returns no typed value.
		/// </summary>
		public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("SaveUserConfigData", new HashObject(new string[]{"url", "loadbilltype", "begindate", "loadbillstate", "nflag"}, new object[]{url, loadbilltype, begindate, loadbillstate, nflag}), onSuccess, null);
		}
	}

	/// <summary>
	/// The largest proxy here. Most calls come in callback and returning pairs, but
	/// GetInputSetting, isUserBarCode and searchBarRules exist only with a callback.
	/// </summary>
	public class MultiBarcodePrintServiceProxy : PageServiceProxy
	{
		public MultiBarcodePrintServiceProxy() : base("CarpaServer/CarpaServer.Common.MultiBarcodePrintService.ajax")
		{
		}

		public void getPriceTitleList(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("getPriceTitleList", new HashObject(), onSuccess, null);
		}

		public IHashObject getPriceTitleList()
		{
			return Invoke<IHashObject>("getPriceTitleList", new HashObject());
		}

		public void GetInputSetting(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("GetInputSetting", new HashObject(), onSuccess, null);
		}

		public void isUserBarCode(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("isUserBarCode", new HashObject(), onSuccess, null);
		}

		public void searchBarRules(int id, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The id is an int, whereas the other lookups in this class take their ids as strings.
			Invoke("searchBarRules", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
		}

		public void searchPrickle(string pid, string unitid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Sends pid and unitid in that order; the returning overload below must keep the same
			// pairing.
			Invoke("searchPrickle", new HashObject(new string[]{"pid", "unitid"}, new object[]{pid, unitid}), onSuccess, null);
		}

		public IHashObject searchPrickle(string pid, string unitid)
		{
			return Invoke<IHashObject>("searchPrickle", new HashObject(new string[]{"pid", "unitid"}, new object[]{pid, unitid}));
		}

		public void searchOpearConfig(WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Sends no arguments and yields an int; its returning twin follows.
			Invoke("searchOpearConfig", new HashObject(), onSuccess, null);
		}

		public int searchOpearConfig()
		{
			return Invoke<int>("searchOpearConfig", new HashObject());
		}

		public void getStorageInfo(string strid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The key is strid, matching the parameter name, and the reply is an IHashObject in
			// both forms.
			Invoke("getStorageInfo", new HashObject(new string[]{"strid"}, new object[]{strid}), onSuccess, null);
		}

		public IHashObject getStorageInfo(string strid)
		{
			return Invoke<IHashObject>("getStorageInfo", new HashObject(new string[]{"strid"}, new object[]{strid}));
		}

		public void CheckPtypeIsUseGoodsnumber(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("CheckPtypeIsUseGoodsnumber", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
		}

		public bool CheckPtypeIsUseGoodsnumber(string typeid)
		{
			return Invoke<bool>("CheckPtypeIsUseGoodsnumber", new HashObject(new string[]{"typeid"}, new object[]{typeid}));
		}

		/// <summary>
		/// GetCustonColumnByPtype has four overloads, with or without baseType, each in callback
		/// and returning form. All of them send the same remote method name.
		/// </summary>
		public void GetCustonColumnByPtype(string baseType, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke("GetCustonColumnByPtype", new HashObject(new string[]{"baseType"}, new object[]{baseType}), onSuccess, null);
		}

		public IList GetCustonColumnByPtype(string baseType)
		{
			return Invoke<IList>("GetCustonColumnByPtype", new HashObject(new string[]{"baseType"}, new object[]{baseType}));
		}

		/// <summary>
		/// Differs from the overload above only by leaving out baseType, so the request carries an
		/// empty HashObject instead of a baseType key.
		/// </summary>
		public void GetCustonColumnByPtype(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke("GetCustonColumnByPtype", new HashObject(), onSuccess, null);
		}

		public IList GetCustonColumnByPtype()
		{
			return Invoke<IList>("GetCustonColumnByPtype", new HashObject());
		}

		public void GetBillCustonColumnByBilltype(string billtype, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Keyed by billtype rather than baseType, and uses a remote method name of its own.
			Invoke("GetBillCustonColumnByBilltype", new HashObject(new string[]{"billtype"}, new object[]{billtype}), onSuccess, null);
		}

		public IList GetBillCustonColumnByBilltype(string billtype)
		{
			return Invoke<IList>("GetBillCustonColumnByBilltype", new HashObject(new string[]{"billtype"}, new object[]{billtype}));
		}

		public void GetCustomInfoByTypeIdAndBaseType(string typeid, string baseType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Sends typeid first and baseType second; the returning overload repeats that order.
			Invoke("GetCustomInfoByTypeIdAndBaseType", new HashObject(new string[]{"typeid", "baseType"}, new object[]{typeid, baseType}), onSuccess, null);
		}

		public IHashObject GetCustomInfoByTypeIdAndBaseType(string typeid, string baseType)
		{
			return Invoke<IHashObject>("GetCustomInfoByTypeIdAndBaseType", new HashObject(new string[]{"typeid", "baseType"}, new object[]{typeid, baseType}));
		}

		public void GetBtypeInfoByTypeId(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("GetBtypeInfoByTypeId", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
		}

		public IHashObject GetBtypeInfoByTypeId(string typeid)
		{
			return Invoke<IHashObject>("GetBtypeInfoByTypeId", new HashObject(new string[]{"typeid"}, new object[]{typeid}));
		}

		public void getPtypeMultiBarCode(string data, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Here data is a single string, unlike the IHashObject data arguments taken by the
			// Save methods elsewhere.
			Invoke("getPtypeMultiBarCode", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}

		public IList getPtypeMultiBarCode(string data)
		{
			return Invoke<IList>("getPtypeMultiBarCode", new HashObject(new string[]{"data"}, new object[]{data}));
		}
	}

	public class LogServiceProxy : PageServiceProxy
	{
		public LogServiceProxy() : base("CarpaServer/CarpaServer.Common.LogService.ajax")
		{
		}

		public void DeleteLog(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Passes the IHashObject under the key data and reports a bool only through the
			// callback.
			Invoke("DeleteLog", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
	}

	public class LogFilterServiceProxy : PageServiceProxy
	{
		public LogFilterServiceProxy() : base("CarpaServer/CarpaServer.Common.LogFilterService.ajax")
		{
		}

		public void Search(string dbname, string usercodeOrfullname, string billtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Sends three string filters under dbname, usercodeOrfullname and billtype, in that
			// order in both overloads.
			Invoke("Search", new HashObject(new string[]{"dbname", "usercodeOrfullname", "billtype"}, new object[]{dbname, usercodeOrfullname, billtype}), onSuccess, null);
		}

		public IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
		{
			return Invoke<IHashObject>("Search", new HashObject(new string[]{"dbname", "usercodeOrfullname", "billtype"}, new object[]{dbname, usercodeOrfullname, billtype}));
		}
	}
}
namespace CarpaServer.Commission.Proxy
{
	/// <summary>
	/// Both Commission proxies only bind an address, so every call on them goes through the
	/// inherited PageServiceProxy members.
	/// </summary>
	public class Js_StartProductDistBase1ServiceProxy : PageServiceProxy
	{
		public Js_StartProductDistBase1ServiceProxy() : base("CarpaServer/CarpaServer.Commission.Js_StartProductDistBase1Service.ajax")
		{
		}
	}

	public class CommissionBpDetailBaseServiceProxy : PageServiceProxy
	{
		public CommissionBpDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.CommissionBpDetailBaseService.ajax")
		{
		}
	}
}
