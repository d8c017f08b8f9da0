/*
 * Client-side proxy classes, each deriving from PageServiceProxy and giving its base constructor
 * one fixed service path string, then exposing that service's operations as methods. Every
 * operation method packs its arguments into a HashObject built from a key array and a value array
 * matched by position, and hands it to base.Invoke together with the operation name as a string.
 * Overloads that take a WebServiceSucceedEventHandler pass that handler and a trailing null to
 * Invoke and return nothing. Overloads without a handler return the result of Invoke<T> directly.
 * No class declares fields, so an instance is ready to use as soon as it is constructed.
 */
namespace CarpaServer.Base.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Several operations here come in pairs: one delivers its result through a handler and one
	/// returns it. Both members of a pair send the same operation name and the same keys.
	/// </summary>
	public class AreaListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The literal path is the only thing this class gives the base constructor. Each operation
		/// method adds just an operation name and its arguments.
		/// </summary>
		public AreaListServiceProxy() : base("CarpaServer/CarpaServer.Base.AreaListService.ajax")
		{
		}
		/// <summary>
		/// Handler form: the string result is reachable only through onSuccess, not as a return
		/// value. The trailing null is handed to Invoke unchanged.
		/// </summary>
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The key "typeId" is paired with the typeId value by array position, so any keys
			// added later must stay in the same order as their values.
			base.Invoke("GetPath", new HashObject(new string[]
			{
				"typeId"
			}, new object[]
			{
				typeId
			}), onSuccess, null);
		}
		/// <summary>
		/// Sends the same operation name and key as the handler overload above, but returns
		/// Invoke&lt;string&gt;'s result straight to the caller.
		/// </summary>
		public string GetPath(string typeId)
		{
			return base.Invoke<string>("GetPath", new HashObject(new string[]
			{
				"typeId"
			}, new object[]
			{
				typeId
			}));
		}
		/// <summary>
		/// The object and the pager id go under the keys "obj" and "pagerId". Delete has no
		/// returning overload, so its bool result is reachable only through onSuccess.
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("Delete", new HashObject(new string[]
			{
				"obj",
				"pagerId"
			}, new object[]
			{
				obj,
				pagerId
			}), onSuccess, null);
		}
		/// <summary>
		/// The key here is the all-lowercase "typeid", unlike the "typeId" used by GetPath. The key
		/// string is used exactly as written, so changing its case changes the argument name Invoke
		/// receives.
		/// </summary>
		public void GetTypeidAll(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke("GetTypeidAll", new HashObject(new string[]
			{
				"typeid"
			}, new object[]
			{
				typeid
			}), onSuccess, null);
		}
		/// <summary>
		/// Returns a non-generic IList, so callers must cast each element themselves.
		/// </summary>
		public IList GetTypeidAll(string typeid)
		{
			return base.Invoke<IList>("GetTypeidAll", new HashObject(new string[]
			{
				"typeid"
			}, new object[]
			{
				typeid
			}));
		}
		/// <summary>
		/// The int count is boxed into the object array next to obj. For example, a count of 3 is
		/// placed under the key "count".
		/// </summary>
		public void BatchDeleteBase(IHashObject obj, int count, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("BatchDeleteBase", new HashObject(new string[]
			{
				"obj",
				"count"
			}, new object[]
			{
				obj,
				count
			}), onSuccess, null);
		}
		/// <summary>
		/// Returning form of BatchDeleteBase: the int comes back from Invoke&lt;int&gt; instead of
		/// through a handler.
		/// </summary>
		public int BatchDeleteBase(IHashObject obj, int count)
		{
			return base.Invoke<int>("BatchDeleteBase", new HashObject(new string[]
			{
				"obj",
				"count"
			}, new object[]
			{
				obj,
				count
			}));
		}
		/// <summary>
		/// Three keys are paired with three values by position: "obj", "pagerId" and "stop".
		/// Reordering one array without the other would pair a name with the wrong value.
		/// </summary>
		public void Stop(IHashObject obj, string pagerId, bool stop, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("Stop", new HashObject(new string[]
			{
				"obj",
				"pagerId",
				"stop"
			}, new object[]
			{
				obj,
				pagerId,
				stop
			}), onSuccess, null);
		}
		/// <summary>
		/// Same shape as Stop but without the stop flag, so only two keys are sent.
		/// </summary>
		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("Start", new HashObject(new string[]
			{
				"obj",
				"pagerId"
			}, new object[]
			{
				obj,
				pagerId
			}), onSuccess, null);
		}
		/// <summary>
		/// The operation takes no arguments, so an empty HashObject is sent. The handler is the
		/// non-generic kind, so no typed result is delivered to it.
		/// </summary>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("UpdateCache", new HashObject(), onSuccess, null);
		}
		/// <summary>
		/// Calls the non-generic Invoke with no handler. Nothing is returned to the caller, unlike
		/// the other handler-free overloads in this class.
		/// </summary>
		public void UpdateCache()
		{
			base.Invoke("UpdateCache", new HashObject());
		}
	}
}
namespace CarpaServer.Auditing.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Proxy with two handler-only operations, both of which report an IHashObject result through
	/// onSuccess.
	/// </summary>
	public class AuditingBillDealServiceProxy : PageServiceProxy
	{
		public AuditingBillDealServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillDealService.ajax")
		{
		}
		/// <summary>
		/// The whole parameter object goes in as one value under "paramObject"; its contents are
		/// not spread into separate keys.
		/// </summary>
		public void BillAuditingDeal(IHashObject paramObject, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke("BillAuditingDeal", new HashObject(new string[]
			{
				"paramObject"
			}, new object[]
			{
				paramObject
			}), onSuccess, null);
		}
		/// <summary>
		/// The flag and the two ints are boxed into the value array in the same order as the keys
		/// "audit", "billnumberId" and "billtype".
		/// </summary>
		public void AuditingPass(bool audit, int billnumberId, int billtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke("AuditingPass", new HashObject(new string[]
			{
				"audit",
				"billnumberId",
				"billtype"
			}, new object[]
			{
				audit,
				billnumberId,
				billtype
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.Account.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Constructor-only proxy: it adds no operations, and its only behaviour is the path it gives
	/// the base.
	/// </summary>
	public class DepYsCxLineServiceProxy : PageServiceProxy
	{
		public DepYsCxLineServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxLineService.ajax")
		{
		}
	}
	/// <summary>
	/// Constructor-only, like the other proxies in this namespace. Only the path string differs
	/// between them.
	/// </summary>
	public class DepartCgTJConditionInputServiceProxy : PageServiceProxy
	{
		public DepartCgTJConditionInputServiceProxy() : base("CarpaServer/CarpaServer.Account.DepartCgTJConditionInputService.ajax")
		{
		}
	}
	public class CheckeSkLineServiceProxy : PageServiceProxy
	{
		public CheckeSkLineServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckeSkLineService.ajax")
		{
		}
	}
	public class AccountTimeDetailServiceProxy : PageServiceProxy
	{
		public AccountTimeDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTimeDetailService.ajax")
		{
		}
	}
}
namespace CarpaServer.Vch.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class VoucherDateInputServiceProxy : PageServiceProxy
	{
		public VoucherDateInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.VoucherDateInputService.ajax")
		{
		}
	}
	/// <summary>
	/// Proxy with a single handler-based save operation.
	/// </summary>
	public class RetailBillSetWeighBeamServiceProxy : PageServiceProxy
	{
		public RetailBillSetWeighBeamServiceProxy() : base("CarpaServer/CarpaServer.Vch.RetailBillSetWeighBeamService.ajax")
		{
		}
		/// <summary>
		/// The weighBeam object is sent under its own name as the key. The int result arrives only
		/// through onSuccess.
		/// </summary>
		public void SaveConfig(IHashObject weighBeam, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("SaveConfig", new HashObject(new string[]
			{
				"weighBeam"
			}, new object[]
			{
				weighBeam
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.Test.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class WebOfficeServiceProxy : PageServiceProxy
	{
		public WebOfficeServiceProxy() : base("CarpaServer/CarpaServer.Test.WebOfficeService.ajax")
		{
		}
	}
	/// <summary>
	/// The class name starts with a lowercase letter. It is used as it stands, and the path literal
	/// repeats it exactly.
	/// </summary>
	public class findCarpaPage1ServiceProxy : PageServiceProxy
	{
		public findCarpaPage1ServiceProxy() : base("CarpaServer/CarpaServer.Test.findCarpaPage1Service.ajax")
		{
		}
		/// <summary>
		/// No arguments are taken, so an empty HashObject is sent with a non-generic handler.
		/// </summary>
		public void SaveareaData(WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("SaveareaData", new HashObject(), onSuccess, null);
		}
	}
}
namespace CarpaServer.Test.DIYsys.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Both operations here use the non-generic handler, so neither delivers a typed result.
	/// </summary>
	public class DiySysBackgroundServiceProxy : PageServiceProxy
	{
		public DiySysBackgroundServiceProxy() : base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBackgroundService.ajax")
		{
		}
		/// <summary>
		/// The data object travels under the single key "data".
		/// </summary>
		public void DeleteBrand(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DeleteBrand", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
		/// <summary>
		/// The key "ptyeid" is spelled exactly like the parameter. Editing the string changes the
		/// argument name Invoke receives, but renaming the C# parameter alone does not.
		/// </summary>
		public void DeleteGoods(string ptyeid, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DeleteGoods", new HashObject(new string[]
			{
				"ptyeid"
			}, new object[]
			{
				ptyeid
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.Stock.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Constructor-only proxy; each of the two proxies in this namespace differs only in its path
	/// literal.
	/// </summary>
	public class VirtualStockStausDetailServiceProxy : PageServiceProxy
	{
		public VirtualStockStausDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.VirtualStockStausDetailService.ajax")
		{
		}
	}
	public class StockStatusDetailConditionServiceProxy : PageServiceProxy
	{
		public StockStatusDetailConditionServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockStatusDetailConditionService.ajax")
		{
		}
	}
}
namespace CarpaServer.Stat.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class StatPtypeSellBackListServiceProxy : PageServiceProxy
	{
		public StatPtypeSellBackListServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatPtypeSellBackListService.ajax")
		{
		}
	}
	public class StaffCommissionInputServiceProxy : PageServiceProxy
	{
		public StaffCommissionInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.StaffCommissionInputService.ajax")
		{
		}
		/// <summary>
		/// Sends obj under "obj" and receives an int result only through onSuccess.
		/// </summary>
		public void QueryData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("QueryData", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.ShopExchange.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class EshopGoodsBaseInfoDetailServiceProxy : PageServiceProxy
	{
		public EshopGoodsBaseInfoDetailServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsBaseInfoDetailService.ajax")
		{
		}
		/// <summary>
		/// The whole list is passed as one value under "data" rather than item by item, and the
		/// reply is an IHashObject.
		/// </summary>
		public void DoUpdateService(IList data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke("DoUpdateService", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.Service.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class ItemsIniEditServiceProxy : PageServiceProxy
	{
		public ItemsIniEditServiceProxy() : base("CarpaServer/CarpaServer.Service.ItemsIniEditService.ajax")
		{
		}
		public void Save(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("Save", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.Sale.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class SalesReceiptsQueryInputServiceProxy : PageServiceProxy
	{
		public SalesReceiptsQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.SalesReceiptsQueryInputService.ajax")
		{
		}
	}
}
namespace CarpaServer.SalePlan.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Operation names in this class keep their mixed casing, and each one is sent exactly as
	/// written.
	/// </summary>
	public class PlanTimeEditServiceProxy : PageServiceProxy
	{
		public PlanTimeEditServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.PlanTimeEditService.ajax")
		{
		}
		/// <summary>
		/// The operation name "gettimeplan" is all lowercase, and the key is the uppercase "ID",
		/// matching the parameter.
		/// </summary>
		public void gettimeplan(string ID, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke("gettimeplan", new HashObject(new string[]
			{
				"ID"
			}, new object[]
			{
				ID
			}), onSuccess, null);
		}
		/// <summary>
		/// Save operation that reports a bool through onSuccess.
		/// </summary>
		public void doSaveData(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("doSaveData", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
		/// <summary>
		/// Same key and result type as doSaveData; only the operation name differs.
		/// </summary>
		public void ModifyPlan(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("ModifyPlan", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
		/// <summary>
		/// Two string keys, "id" and "fullname", are paired with their values by position.
		/// </summary>
		public void saleplanifused(string id, string fullname, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("saleplanifused", new HashObject(new string[]
			{
				"id",
				"fullname"
			}, new object[]
			{
				id,
				fullname
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.QP.Vch.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class QP_OnBillTryBalanceServiceProxy : PageServiceProxy
	{
		public QP_OnBillTryBalanceServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_OnBillTryBalanceService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Stat.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class PTypePickingBillDetailServiceProxy : PageServiceProxy
	{
		public PTypePickingBillDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillDetailService.ajax")
		{
		}
	}
}
namespace CarpaServer.QP.Repair.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class ThreePacketsQueryInputServiceProxy : PageServiceProxy
	{
		public ThreePacketsQueryInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsQueryInputService.ajax")
		{
		}
	}
	public class RepairTalkBackAwokeQueryServiceProxy : PageServiceProxy
	{
		public RepairTalkBackAwokeQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairTalkBackAwokeQueryService.ajax")
		{
		}
	}
	public class BespokeRepairServiceProxy : PageServiceProxy
	{
		public BespokeRepairServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.BespokeRepairService.ajax")
		{
		}
		/// <summary>
		/// All bill number ids travel as a single string under one key. The int result comes back
		/// through onSuccess.
		/// </summary>
		public void DelBill(string strBillNumberIdList, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("DelBill", new HashObject(new string[]
			{
				"strBillNumberIdList"
			}, new object[]
			{
				strBillNumberIdList
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.QP.Pose.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	/// <summary>
	/// Each of the three operations here has both a handler overload and a returning overload, and
	/// each pair shares the same operation name and key.
	/// </summary>
	public class PosStockInventoryMainServiceProxy : PageServiceProxy
	{
		public PosStockInventoryMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryMainService.ajax")
		{
		}
		/// <summary>
		/// The bool result is delivered through onSuccess. The overload below returns it instead.
		/// </summary>
		public void CheckBaseInfoIsWrong(string posvchid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke("CheckBaseInfoIsWrong", new HashObject(new string[]
			{
				"posvchid"
			}, new object[]
			{
				posvchid
			}), onSuccess, null);
		}
		public bool CheckBaseInfoIsWrong(string posvchid)
		{
			return base.Invoke<bool>("CheckBaseInfoIsWrong", new HashObject(new string[]
			{
				"posvchid"
			}, new object[]
			{
				posvchid
			}));
		}
		/// <summary>
		/// Same key as CheckBaseInfoIsWrong, but the result type is int rather than bool.
		/// </summary>
		public void CheckPassDate(string posvchid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("CheckPassDate", new HashObject(new string[]
			{
				"posvchid"
			}, new object[]
			{
				posvchid
			}), onSuccess, null);
		}
		public int CheckPassDate(string posvchid)
		{
			return base.Invoke<int>("CheckPassDate", new HashObject(new string[]
			{
				"posvchid"
			}, new object[]
			{
				posvchid
			}));
		}
		/// <summary>
		/// The bill is sent whole under "bill", and an IHashObject comes back.
		/// </summary>
		public void ReturnPosToSaleBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke("ReturnPosToSaleBill", new HashObject(new string[]
			{
				"bill"
			}, new object[]
			{
				bill
			}), onSuccess, null);
		}
		public IHashObject ReturnPosToSaleBill(IHashObject bill)
		{
			return base.Invoke<IHashObject>("ReturnPosToSaleBill", new HashObject(new string[]
			{
				"bill"
			}, new object[]
			{
				bill
			}));
		}
	}
}
namespace CarpaServer.QP.Base.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class EditSuccorTypeServiceProxy : PageServiceProxy
	{
		public EditSuccorTypeServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.EditSuccorTypeService.ajax")
		{
		}
		/// <summary>
		/// Uses the non-generic handler, so no typed result reaches the caller.
		/// </summary>
		public void DoSave(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DoSave", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
	}
	public class BackTypeDefineEditServiceProxy : PageServiceProxy
	{
		public BackTypeDefineEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.BackTypeDefineEditService.ajax")
		{
		}
		/// <summary>
		/// Like DoSave in the class above, but reports an int through a typed handler.
		/// </summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke("SaveData", new HashObject(new string[]
			{
				"data"
			}, new object[]
			{
				data
			}), onSuccess, null);
		}
	}
}
namespace CarpaServer.PriceInfo.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class Stype_PmPriceSelPriceServiceProxy : PageServiceProxy
	{
		public Stype_PmPriceSelPriceServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.Stype_PmPriceSelPriceService.ajax")
		{
		}
	}
}
namespace CarpaServer.OtherInOutBill.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class OtherInOutlineServiceProxy : PageServiceProxy
	{
		public OtherInOutlineServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInOutlineService.ajax")
		{
		}
	}
}
namespace CarpaServer.Help.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class NotePadInputServiceProxy : PageServiceProxy
	{
		public NotePadInputServiceProxy() : base("CarpaServer/CarpaServer.Help.NotePadInputService.ajax")
		{
		}
	}
}
namespace CarpaServer.Common.Proxy
{

	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	public class UpdateVersionListServiceProxy : PageServiceProxy
	{
		public UpdateVersionListServiceProxy() : base("CarpaServer/CarpaServer.Common.UpdateVersionListService.ajax")
		{
		}
	}
	/// <summary>
	/// The two selector proxies below expose identical doFilter pairs. Only their path literals
	/// differ.
	/// </summary>
	public class AcVoucherGroupSelectorServiceProxy : PageServiceProxy
	{
		public AcVoucherGroupSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AcVoucherGroupSelectorService.ajax")
		{
		}
		/// <summary>
		/// The filter object is sent under "obj", and the matching list arrives through onSuccess.
		/// </summary>
		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke("doFilter", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}), onSuccess, null);
		}
		/// <summary>
		/// Returning form: the non-generic IList from Invoke&lt;IList&gt; goes straight back to the
		/// caller.
		/// </summary>
		public IList doFilter(IHashObject obj)
		{
			return base.Invoke<IList>("doFilter", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}));
		}
	}
	/// <summary>
	/// Same operations and keys as AcVoucherGroupSelectorServiceProxy, bound to a different path.
	/// </summary>
	public class AcCurrencyDSelectorServiceProxy : PageServiceProxy
	{
		public AcCurrencyDSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AcCurrencyDSelectorService.ajax")
		{
		}
		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke("doFilter", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}), onSuccess, null);
		}
		public IList doFilter(IHashObject obj)
		{
			return base.Invoke<IList>("doFilter", new HashObject(new string[]
			{
				"obj"
			}, new object[]
			{
				obj
			}));
		}
	}
}
