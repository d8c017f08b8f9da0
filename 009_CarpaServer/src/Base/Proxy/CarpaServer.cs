#pragma warning disable 1591

namespace CarpaServer.Base.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// The address passed to the base constructor has the same shape in every proxy here:
	/// "CarpaServer/", then the service's full type name, then ".ajax". The service's namespace is
	/// the proxy's namespace without its trailing Proxy segment, so CarpaServer.Base.Proxy maps to
	/// CarpaServer.Base.AttributeVEditService.
	/// </summary>
	public class AttributeVEditServiceProxy : PageServiceProxy
	{
		public AttributeVEditServiceProxy() : 
				base("CarpaServer/CarpaServer.Base.AttributeVEditService.ajax")
		{
		}
		
		/// <summary>
		/// The single argument travels under the key "obj". That key string, not the C# parameter
		/// name, labels the value, so renaming the parameter changes nothing but editing the string
		/// does. The Int32 result reaches the caller only through onSuccess.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("Save", new HashObject(new string[]{"obj"}, 
				new object[]{obj}), onSuccess);
		}
	}
}

namespace CarpaServer.Auditing.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class adds nothing but the PriceSelectorService address. Any calls go through members
	/// inherited from PageServiceProxy.
	/// </summary>
	public class PriceSelectorServiceProxy : PageServiceProxy
	{
		public PriceSelectorServiceProxy() : 
				base("CarpaServer/CarpaServer.Auditing.PriceSelectorService.ajax")
		{
		}
	}
}

namespace CarpaServer.Account.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the ExportPZDataHelpService address and declares no service methods of
	/// its own.
	/// </summary>
	public class ExportPZDataHelpServiceProxy : PageServiceProxy
	{
		public ExportPZDataHelpServiceProxy() : 
				base("CarpaServer/CarpaServer.Account.ExportPZDataHelpService.ajax")
		{
		}
	}
}

namespace CarpaServer.WebShop.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the WebShop DztUsedFormService address.
	/// </summary>
	public class DztUsedFormServiceProxy : PageServiceProxy
	{
		public DztUsedFormServiceProxy() : 
				base("CarpaServer/CarpaServer.WebShop.DztUsedFormService.ajax")
		{
		}
	}
}

namespace CarpaServer.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// The proxy sits in CarpaServer.Proxy, so its service lies directly under CarpaServer. The
	/// lower-case class name is kept as is in the address string.
	/// </summary>
	public class dblistselectServiceProxy : PageServiceProxy
	{
		public dblistselectServiceProxy() : 
				base("CarpaServer/CarpaServer.dblistselectService.ajax")
		{
		}
	}
}

namespace CarpaServer.Vip.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// The two VipCardId overloads send the same method name and the same one-key HashObject. They
	/// differ only in how the String result comes back.
	/// </summary>
	public class ZalbenixQryFocusClientForListServiceProxy : PageServiceProxy
	{
		public ZalbenixQryFocusClientForListServiceProxy() : 
				base("CarpaServer/CarpaServer.Vip.ZalbenixQryFocusClientForListService.ajax")
		{
		}
		
		/// <summary>
		/// This callback form returns nothing; the String result goes to onSuccess.
		/// </summary>
		public void VipCardId(System.String vipCardNo, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("VipCardId", new HashObject(new string[]{"vipCardNo"}, 
				new object[]{vipCardNo}), onSuccess);
		}
		
		/// <summary>
		/// This returning form yields Invoke's String result to the caller directly instead of
		/// through a handler.
		/// </summary>
		public System.String VipCardId(System.String vipCardNo)
		{
			return this.Invoke<System.String>("VipCardId", new HashObject(new string[]{"vipCardNo"}, 
				new object[]{vipCardNo}));
		}
	}
	
	/// <summary>
	/// Most methods here share one shape: a single argument under a fixed key, with a String,
	/// Boolean or Int32 result delivered to onSuccess. Only VipCardId also has a returning
	/// overload.
	/// </summary>
	public class ZalbenixCardManageServiceProxy : PageServiceProxy
	{
		public ZalbenixCardManageServiceProxy() : 
				base("CarpaServer/CarpaServer.Vip.ZalbenixCardManageService.ajax")
		{
		}
		
		public void VipCardId(System.String vipCardNo, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("VipCardId", new HashObject(new string[]{"vipCardNo"}, 
				new object[]{vipCardNo}), onSuccess);
		}
		
		public System.String VipCardId(System.String vipCardNo)
		{
			return this.Invoke<System.String>("VipCardId", new HashObject(new string[]{"vipCardNo"}, 
				new object[]{vipCardNo}));
		}
		
		/// <summary>
		/// The whole IHashObject is stored as one value under "data", nested inside the outer
		/// HashObject rather than merged into it.
		/// </summary>
		public void IsUsedInDanju(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("IsUsedInDanju", new HashObject(
				new string[]{"data"}, new object[]{data}), onSuccess);
		}
		
		/// <summary>
		/// TYData, GSData, GFData, ZFData, DeleteData and UpdatePwdEmpty are built the same way.
		/// Each sends one IList under "list" and expects a String. They differ only in the method
		/// name string.
		/// </summary>
		public void TYData(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("TYData", new HashObject(new string[]{"list"}, 
				new object[]{list}), onSuccess);
		}
		
		/// <summary>
		/// The key array and value array are matched by position: "list" to list, "HandOutDept" to
		/// HandOutDept, "isModifyAll" to isModifyAll. Reordering one array without the other would
		/// label values wrongly. The Int32 is boxed when it is placed in the object array.
		/// </summary>
		public void QYData(System.Collections.IList list, System.String HandOutDept, System.Int32 isModifyAll, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("QYData", new HashObject(new string[]{"list", 
				"HandOutDept", "isModifyAll"}, new object[]{list, HandOutDept, isModifyAll}), 
				onSuccess);
		}
		
		public void GSData(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("GSData", new HashObject(new string[]{"list"}, 
				new object[]{list}), onSuccess);
		}
		
		public void GFData(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("GFData", new HashObject(new string[]{"list"}, 
				new object[]{list}), onSuccess);
		}
		
		public void ZFData(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("ZFData", new HashObject(new string[]{"list"}, 
				new object[]{list}), onSuccess);
		}
		
		public void DeleteData(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("DeleteData", new HashObject(new string[]{"list"}, 
				new object[]{list}), onSuccess);
		}
		
		/// <summary>
		/// The key array's closing brace sits on the next line, but it is still a one-element array
		/// holding "list".
		/// </summary>
		public void UpdatePwdEmpty(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("UpdatePwdEmpty", new HashObject(new string[]{"list"
				}, new object[]{list}), onSuccess);
		}
		
		/// <summary>
		/// This method sends an IHashObject under "data" and expects a Boolean, the same shape as
		/// IsUsedInDanju and VIPCardIsSaveMoney.
		/// </summary>
		public void VIPCardTypeIsStop(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("VIPCardTypeIsStop", new HashObject(
				new string[]{"data"}, new object[]{data}), onSuccess);
		}
		
		/// <summary>
		/// The cardId is an Int32 sent under "cardId". Here the result is an Int32, while
		/// VIPCardUnUseful and VIPCardDeptIsNull send the same key and expect a Boolean.
		/// </summary>
		public void VIPCardStatus(System.Int32 cardId, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("VIPCardStatus", new HashObject(new string[]{"cardId"
				}, new object[]{cardId}), onSuccess);
		}
		
		public void VIPCardUnUseful(System.Int32 cardId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("VIPCardUnUseful", new HashObject(new string[]{"cardId"
				}, new object[]{cardId}), onSuccess);
		}
		
		public void VIPCardDeptIsNull(System.Int32 cardId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("VIPCardDeptIsNull", new HashObject(new string[]{
				"cardId"}, new object[]{cardId}), onSuccess);
		}
		
		public void VIPCardIsSaveMoney(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("VIPCardIsSaveMoney", new HashObject(new string[]{
				"data"}, new object[]{data}), onSuccess);
		}
		
		/// <summary>
		/// XGMMData and DYCZ both send an IHashObject under "data" and expect an Int32 result.
		/// </summary>
		public void XGMMData(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("XGMMData", new HashObject(new string[]{"data"}, 
				new object[]{data}), onSuccess);
		}
		
		public void DYCZ(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("DYCZ", new HashObject(new string[]{"data"}, new object[]{
				data}), onSuccess);
		}
		
		/// <summary>
		/// The HashObject is empty because there are no arguments. The non-generic Invoke and
		/// handler mean no typed result is delivered.
		/// </summary>
		public void UpdateBaseInfo(WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("UpdateBaseInfo", new HashObject(), onSuccess);
		}
	}
}

namespace CarpaServer.Stock.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the Stock QuantityDetailService address.
	/// </summary>
	public class QuantityDetailServiceProxy : PageServiceProxy
	{
		public QuantityDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.QuantityDetailService.ajax")
		{
		}
	}
}

namespace CarpaServer.Stock.PanDian.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// The nested namespace Stock.PanDian carries through to the address as
	/// CarpaServer.Stock.PanDian.PdExportService.
	/// </summary>
	public class PdExportServiceProxy : PageServiceProxy
	{
		public PdExportServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.PanDian.PdExportService.ajax")
		{
		}
		
		/// <summary>
		/// Both the argument and the result are IHashObject. The key is the capitalised "Params",
		/// matching the parameter name as written.
		/// </summary>
		public void CheckParams(Carpa.Collections.IHashObject Params, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("CheckParams", new HashObject(new string[]{
				"Params"}, new object[]{Params}), onSuccess);
		}
		
		/// <summary>
		/// This returning overload of CheckParams uses the same key and method name as the callback
		/// form above.
		/// </summary>
		public Carpa.Collections.IHashObject CheckParams(Carpa.Collections.IHashObject Params)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("CheckParams", new HashObject(
				new string[]{"Params"}, new object[]{Params}));
		}
	}
}

namespace CarpaServer.Service.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// Both methods here expect an Int32 result. DelTemp sends an id string and SaveTemp sends a
	/// message string, each under a key equal to its parameter name.
	/// </summary>
	public class smsSendServiceProxy : PageServiceProxy
	{
		public smsSendServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.smsSendService.ajax")
		{
		}
		
		public void DelTemp(System.String id, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("DelTemp", new HashObject(new string[]{"id"}, new object[]{
				id}), onSuccess);
		}
		
		public void SaveTemp(System.String message, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("SaveTemp", new HashObject(new string[]{"message"}, 
				new object[]{message}), onSuccess);
		}
	}
	
	public class PtypeGroupEditServiceProxy : PageServiceProxy
	{
		public PtypeGroupEditServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.PtypeGroupEditService.ajax")
		{
		}
		
		/// <summary>
		/// Three keys map by position to listdata, groupid and groupName. The Int32 groupid is
		/// boxed into the object array.
		/// </summary>
		public void Save(System.Collections.IList listdata, System.Int32 groupid, System.String groupName, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("Save", new HashObject(new string[]{"listdata", "groupid", 
				"groupName"}, new object[]{listdata, groupid, groupName}), onSuccess);
		}
	}
	
	public class ProjectManagementServiceProxy : PageServiceProxy
	{
		public ProjectManagementServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.ProjectManagementService.ajax")
		{
		}
		
		/// <summary>
		/// DeleteInfo uses the non-generic Invoke and handler, so no result value is delivered.
		/// SetMasterProject below sends the same "projID" key but expects a Boolean.
		/// </summary>
		public void DeleteInfo(System.String projID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("DeleteInfo", new HashObject(new string[]{"projID"}, new object[]{
				projID}), onSuccess);
		}
		
		public void SetMasterProject(System.String projID, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("SetMasterProject", new HashObject(new string[]{
				"projID"}, new object[]{projID}), onSuccess);
		}
	}
	
	public class OutArapUnWarnServiceProxy : PageServiceProxy
	{
		public OutArapUnWarnServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.OutArapUnWarnService.ajax")
		{
		}
		
		/// <summary>
		/// Six values are matched to six keys by position. For example, index 3 pairs "typeid" with
		/// the String typeid. Swapping type and typeid in only the value array would send an Int32
		/// under "typeid" and a String under "type".
		/// </summary>
		public void Reset(System.Int32 method, System.Int32 id, System.Int32 type, System.String typeid, System.Int32 mode, System.String date, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("Reset", new HashObject(new string[]{"method", "id", 
				"type", "typeid", "mode", "date"}, new object[]{method, id, type, typeid, 
				mode, date}), onSuccess);
		}
	}
	
	/// <summary>
	/// Several operations here come as callback and returning pairs: ZbIsStart, JmIsSelfiniyear,
	/// CanBranchStart, StartBranch and EndBranchStart. CanStart, Start and EndStart have only the
	/// callback form.
	/// </summary>
	public class KaiZhangServiceProxy : PageServiceProxy
	{
		public KaiZhangServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.KaiZhangService.ajax")
		{
		}
		
		/// <summary>
		/// CanStart takes no arguments, so it sends an empty HashObject and expects an IHashObject
		/// result.
		/// </summary>
		public void CanStart(WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("CanStart", new HashObject(), onSuccess);
		}
		
		public void ZbIsStart(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("ZbIsStart", new HashObject(), onSuccess);
		}
		
		/// <summary>
		/// This returning overload of ZbIsStart sends the same empty HashObject as the callback
		/// form.
		/// </summary>
		public System.Boolean ZbIsStart()
		{
			return this.Invoke<System.Boolean>("ZbIsStart", new HashObject());
		}
		
		/// <summary>
		/// The key here is "branchid" in lower case, whereas CanBranchStart and the other branch
		/// methods use "branchID". Each key is sent exactly as spelled.
		/// </summary>
		public void JmIsSelfiniyear(System.String branchid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("JmIsSelfiniyear", new HashObject(new string[]{
				"branchid"}, new object[]{branchid}), onSuccess);
		}
		
		public System.Boolean JmIsSelfiniyear(System.String branchid)
		{
			return this.Invoke<System.Boolean>("JmIsSelfiniyear", new HashObject(new string[]{
				"branchid"}, new object[]{branchid}));
		}
		
		/// <summary>
		/// The result is an IHashObject, unlike the Int32 results of StartBranch and
		/// EndBranchStart, which send the same "branchID" key.
		/// </summary>
		public void CanBranchStart(System.String branchID, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("CanBranchStart", new HashObject(
				new string[]{"branchID"}, new object[]{branchID}), onSuccess);
		}
		
		public Carpa.Collections.IHashObject CanBranchStart(System.String branchID)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("CanBranchStart", new HashObject(
				new string[]{"branchID"}, new object[]{branchID}));
		}
		
		/// <summary>
		/// The start date is a String, so whatever text the caller formats is sent unchanged under
		/// "startdate".
		/// </summary>
		public void Start(System.String startdate, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("Start", new HashObject(new string[]{"startdate"}, 
				new object[]{startdate}), onSuccess);
		}
		
		public void StartBranch(System.String branchID, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("StartBranch", new HashObject(new string[]{"branchID"
				}, new object[]{branchID}), onSuccess);
		}
		
		public System.Int32 StartBranch(System.String branchID)
		{
			return this.Invoke<System.Int32>("StartBranch", new HashObject(new string[]{"branchID"
				}, new object[]{branchID}));
		}
		
		/// <summary>
		/// EndStart mirrors Start: it uses the same "startdate" key and an Int32 result, with a
		/// different method name.
		/// </summary>
		public void EndStart(System.String startdate, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("EndStart", new HashObject(new string[]{"startdate"
				}, new object[]{startdate}), onSuccess);
		}
		
		public void EndBranchStart(System.String branchID, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("EndBranchStart", new HashObject(new string[]{"branchID"
				}, new object[]{branchID}), onSuccess);
		}
		
		public System.Int32 EndBranchStart(System.String branchID)
		{
			return this.Invoke<System.Int32>("EndBranchStart", new HashObject(new string[]{
				"branchID"}, new object[]{branchID}));
		}
	}
}

namespace CarpaServer.SaleSystem.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the USaleDiscountListService address.
	/// </summary>
	public class USaleDiscountListServiceProxy : PageServiceProxy
	{
		public USaleDiscountListServiceProxy() : 
				base("CarpaServer/CarpaServer.SaleSystem.USaleDiscountListService.ajax")
		{
		}
	}
	
	/// <summary>
	/// This class only binds the UGoodsCountForListpictureService address.
	/// </summary>
	public class UGoodsCountForListpictureServiceProxy : PageServiceProxy
	{
		public UGoodsCountForListpictureServiceProxy() : 
				base("CarpaServer/CarpaServer.SaleSystem.UGoodsCountForListpictureService.ajax")
		{
		}
	}
	
	/// <summary>
	/// This class has the same simple name stem as QuantityDetailService in Stock but points at a
	/// separate SaleSystem service address.
	/// </summary>
	public class ZalbenixQuantityDetailServiceProxy : PageServiceProxy
	{
		public ZalbenixQuantityDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.SaleSystem.ZalbenixQuantityDetailService.ajax")
		{
		}
	}
	
	/// <summary>
	/// This class only binds the UDayRetailReceiverReportService address.
	/// </summary>
	public class UDayRetailReceiverReportServiceProxy : PageServiceProxy
	{
		public UDayRetailReceiverReportServiceProxy() : 
				base("CarpaServer/CarpaServer.SaleSystem.UDayRetailReceiverReportService.ajax")
		{
		}
	}
}

namespace CarpaServer.Pos.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the Pos PosEditService address.
	/// </summary>
	public class PosEditServiceProxy : PageServiceProxy
	{
		public PosEditServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.PosEditService.ajax")
		{
		}
	}
	
	/// <summary>
	/// This class only binds the Pos PosCashLineService address.
	/// </summary>
	public class PosCashLineServiceProxy : PageServiceProxy
	{
		public PosCashLineServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.PosCashLineService.ajax")
		{
		}
	}
}

namespace CarpaServer.PH.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the PH NBPHPtypeOrderService address.
	/// </summary>
	public class NBPHPtypeOrderServiceProxy : PageServiceProxy
	{
		public NBPHPtypeOrderServiceProxy() : 
				base("CarpaServer/CarpaServer.PH.NBPHPtypeOrderService.ajax")
		{
		}
	}
	
	/// <summary>
	/// This class only binds the PH NBPHPtypeOrderDetailService address.
	/// </summary>
	public class NBPHPtypeOrderDetailServiceProxy : PageServiceProxy
	{
		public NBPHPtypeOrderDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.PH.NBPHPtypeOrderDetailService.ajax")
		{
		}
	}
	
	public class BCTypePHWithOrderServiceProxy : PageServiceProxy
	{
		public BCTypePHWithOrderServiceProxy() : 
				base("CarpaServer/CarpaServer.PH.BCTypePHWithOrderService.ajax")
		{
		}
		
		/// <summary>
		/// The form values go as one IHashObject under "formData", and the rows come back as a
		/// non-generic IList.
		/// </summary>
		public void GetGridData(Carpa.Collections.IHashObject formData, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetGridData", new HashObject(new string[]{
				"formData"}, new object[]{formData}), onSuccess);
		}
		
		/// <summary>
		/// SaveTempBill and CreatBill send the same two keys, "gridData" and "formData", in the
		/// same order and expect an Int32. They differ only in the method name string.
		/// </summary>
		public void SaveTempBill(System.Collections.IList gridData, Carpa.Collections.IHashObject formData, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("SaveTempBill", new HashObject(new string[]{"gridData", 
				"formData"}, new object[]{gridData, formData}), onSuccess);
		}
		
		public void CreatBill(System.Collections.IList gridData, Carpa.Collections.IHashObject formData, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("CreatBill", new HashObject(new string[]{"gridData", 
				"formData"}, new object[]{gridData, formData}), onSuccess);
		}
		
		/// <summary>
		/// IsHaveTempPHBill takes no arguments, so it sends an empty HashObject and expects a
		/// Boolean.
		/// </summary>
		public void IsHaveTempPHBill(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("IsHaveTempPHBill", new HashObject(), onSuccess);
		}
	}
}

namespace CarpaServer.Ini.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	public class IniAtypeServiceProxy : PageServiceProxy
	{
		public IniAtypeServiceProxy() : 
				base("CarpaServer/CarpaServer.Ini.IniAtypeService.ajax")
		{
		}
		
		/// <summary>
		/// The branch id is a String sent under the lower-case key "branchid", and the result is an
		/// Int32.
		/// </summary>
		public void IniOver(System.String branchid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			this.Invoke<System.Int32>("IniOver", new HashObject(new string[]{"branchid"}, 
				new object[]{branchid}), onSuccess);
		}
	}
}

namespace CarpaServer.DoubleCheck.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the DoubleCheck SecurityHelpService address.
	/// </summary>
	public class SecurityHelpServiceProxy : PageServiceProxy
	{
		public SecurityHelpServiceProxy() : 
				base("CarpaServer/CarpaServer.DoubleCheck.SecurityHelpService.ajax")
		{
		}
	}
}

namespace CarpaServer.BillCenter.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This class only binds the BillCenter QueryOrderBillTotalDetailService address.
	/// </summary>
	public class QueryOrderBillTotalDetailServiceProxy : PageServiceProxy
	{
		public QueryOrderBillTotalDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.BillCenter.QueryOrderBillTotalDetailService.ajax")
		{
		}
	}
}

namespace CarpaServer.Base.Proxy
{
	using System;
	using System.Collections.Generic;
	using Carpa.Collections;
	using Carpa.Net;

	
	/// <summary>
	/// This namespace block reopens CarpaServer.Base.Proxy. C# merges both blocks, so this class
	/// sits beside AttributeVEditServiceProxy in the same namespace.
	/// </summary>
	public class EmployeeSearchServiceProxy : PageServiceProxy
	{
		public EmployeeSearchServiceProxy() : 
				base("CarpaServer/CarpaServer.Base.EmployeeSearchService.ajax")
		{
		}
		
		/// <summary>
		/// The two String arguments are sent under "mode" and "typeid" in that order, and a String
		/// result is expected.
		/// </summary>
		public void FzGetPath(System.String mode, System.String typeid, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			this.Invoke<System.String>("FzGetPath", new HashObject(new string[]{"mode", "typeid"
				}, new object[]{mode, typeid}), onSuccess);
		}
		
		/// <summary>
		/// The IHashObject is nested as one value under "obj", next to the "pagerId" string, and a
		/// Boolean result is expected.
		/// </summary>
		public void Delete(Carpa.Collections.IHashObject obj, System.String pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("Delete", new HashObject(new string[]{"obj", "pagerId"
				}, new object[]{obj, pagerId}), onSuccess);
		}
		
		/// <summary>
		/// The key "BaseType" keeps its capital letters exactly as written. The result is a
		/// Boolean.
		/// </summary>
		public void BranchType(System.String BaseType, System.String typeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			this.Invoke<System.Boolean>("BranchType", new HashObject(new string[]{"BaseType", 
				"typeid"}, new object[]{BaseType, typeid}), onSuccess);
		}
	}
}
#pragma warning restore 1591
