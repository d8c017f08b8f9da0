/*
 * Declares proxies for the Common page services. Most calls come in pairs: one passes its result
 * to a WebServiceSucceedEventHandler, and the other has the same name and arguments and returns
 * the result of Invoke directly. PtypeSelectorServiceProxy and MultPtypeSelectorServiceProxy build
 * their shared calls with identical keys, though each sends them to its own service path.
 * SearchOneServiceProxy, j_StockDistributeBaseServiceProxy and BaseFilterRangeServiceProxy only
 * fix a path.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class SearchOneServiceProxy: Carpa.Net.PageServiceProxy
	{
		public SearchOneServiceProxy():base("CarpaServer/CarpaServer.Common.SearchOneService.ajax"){}
	}
	public class PtypeSelectorServiceProxy: Carpa.Net.PageServiceProxy
	{
		public PtypeSelectorServiceProxy():base("CarpaServer/CarpaServer.Common.PtypeSelectorService.ajax"){}
		/// <summary>
		/// Takes no arguments, so an empty HashObject is sent, and the IList is passed to onSuccess
		/// rather than returned.
		/// </summary>
		public void GetTempPtypeInfo(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetTempPtypeInfo",new HashObject(),onSuccess,null);
			
		}
		/// <summary>
		/// Makes the same request as the overload above, but returns the IList from Invoke instead
		/// of taking a callback.
		/// </summary>
		public System.Collections.IList GetTempPtypeInfo()
		{
			return this.Invoke<System.Collections.IList>("GetTempPtypeInfo",new HashObject());
			
		}

		/// <summary>
		/// Sends obj under the key "obj"; with the untyped handler, onSuccess gets no result value.
		/// </summary>
		public void SaveTempPtypeInfo(IHashObject obj,WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("SaveTempPtypeInfo",new HashObject(new String []{"obj"},new Object []{obj}),onSuccess,null);
			
		}
		/// <summary>
		/// This form has no callback and returns nothing, so the caller gets no result from the
		/// service.
		/// </summary>
		public void SaveTempPtypeInfo(IHashObject obj)
		{
			this.Invoke("SaveTempPtypeInfo",new HashObject(new String []{"obj"},new Object []{obj}));
			
		}

		/// <summary>
		/// Has no form without a callback; pageParams goes under the key "pageParams" and the IList
		/// comes back through onSuccess.
		/// </summary>
		public void GetPtypeAll(IHashObject pageParams,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetPtypeAll",new HashObject(new String []{"pageParams"},new Object []{pageParams}),onSuccess,null);
		}
		/// <summary>
		/// typeId is a String rather than an int and is sent as given under "typeId".
		/// </summary>
		public void GetPath(String typeId,WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke<string>("GetPath",new HashObject(new String []{"typeId"},new Object []{typeId}),onSuccess,null);
			
		}
		/// <summary>
		/// The service method name keeps its lower-case first letter; the string passed to Invoke,
		/// not the C# method name, is what names the call.
		/// </summary>
		public void getTreeViewData(int show,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("getTreeViewData",new HashObject(new String []{"show"},new Object []{show}),onSuccess,null);

		}
		/// <summary>
		/// queryParams is wrapped under its own key rather than sent as the top-level HashObject,
		/// so the service receives it one level down.
		/// </summary>
		public void GetPageInfo(IHashObject queryParams,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetPageInfo",new HashObject(new String []{"queryParams"},new Object []{queryParams}),onSuccess,null);
			
		}
		public IHashObject GetPageInfo(IHashObject queryParams)
		{
			return this.Invoke<IHashObject>("GetPageInfo",new HashObject(new String []{"queryParams"},new Object []{queryParams}));
			
		}

		/// <summary>
		/// Sends two entries, "ptypeInfo" and "selectedIndex", each at the same position in both
		/// arrays; the untyped handler delivers no value.
		/// </summary>
		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo,int selectedIndex,WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("SaveLastSelectPtypeinfo",new HashObject(new String []{"ptypeInfo","selectedIndex"},new Object []{ptypeInfo,selectedIndex}),onSuccess,null);
			
		}
		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo,int selectedIndex)
		{
			this.Invoke("SaveLastSelectPtypeinfo",new HashObject(new String []{"ptypeInfo","selectedIndex"},new Object []{ptypeInfo,selectedIndex}));
			
		}

		/// <summary>
		/// Sends an empty HashObject and passes the IHashObject result to onSuccess.
		/// </summary>
		public void GetLastSelectPtypeInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetLastSelectPtypeInfo",new HashObject(),onSuccess,null);
			
		}
		public IHashObject GetLastSelectPtypeInfo()
		{
			return this.Invoke<IHashObject>("GetLastSelectPtypeInfo",new HashObject());
			
		}
	}
	public class OldBillServiceProxy: Carpa.Net.PageServiceProxy
	{
		public OldBillServiceProxy():base("CarpaServer/CarpaServer.Common.OldBillService.ajax"){}
		/// <summary>
		/// billtype is a String here, while GetPreviewString takes it as an int; all three
		/// arguments go under their own names.
		/// </summary>
		public void CheckCouponBillIDs(string billNumberIds,string detailIDs,String billtype,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("CheckCouponBillIDs",new HashObject(new String []{"billNumberIds","detailIDs","billtype"},new Object []{billNumberIds,detailIDs,billtype}),onSuccess,null);
			
		}
		public bool CheckCouponBillIDs(string billNumberIds,string detailIDs,String billtype)
		{
			return this.Invoke<bool>("CheckCouponBillIDs",new HashObject(new String []{"billNumberIds","detailIDs","billtype"},new Object []{billNumberIds,detailIDs,billtype}));
		}

		/// <summary>
		/// 保存常用设置中的配置信息
		/// </summary>
		public void SaveUserConfigData(String url,String loadbilltype,String begindate,String loadbillstate,String nflag,WebServiceSucceedEventHandler onSuccess)
		{
			// All five settings travel as Strings, begindate included, so the caller decides the
			// text form of the date.
			this.Invoke("SaveUserConfigData",new HashObject(new String []{"url","loadbilltype","begindate","loadbillstate","nflag"},new Object []{url,loadbilltype,begindate,loadbillstate,nflag}),onSuccess,null);
			
		}
	}
	public class MultPtypeSelectorServiceProxy: Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// Uses the same keys as PtypeSelectorServiceProxy for SaveTempPtypeInfo, GetTempPtypeInfo,
		/// GetPath, GetPageInfo and SaveLastSelectPtypeinfo, but sends them to its own service path
		/// and has no GetPtypeAll, getTreeViewData or GetLastSelectPtypeInfo.
		/// </summary>
		public MultPtypeSelectorServiceProxy():base("CarpaServer/CarpaServer.Common.MultPtypeSelectorService.ajax"){}
		public void SaveTempPtypeInfo(IHashObject obj,WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("SaveTempPtypeInfo",new HashObject(new String []{"obj"},new Object []{obj}),onSuccess,null);
			
		}
		public void SaveTempPtypeInfo(IHashObject obj)
		{
			this.Invoke("SaveTempPtypeInfo",new HashObject(new String []{"obj"},new Object []{obj}));
			
		}

		public void GetTempPtypeInfo(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetTempPtypeInfo",new HashObject(),onSuccess,null);
			
		}
		public System.Collections.IList GetTempPtypeInfo()
		{
			return this.Invoke<System.Collections.IList>("GetTempPtypeInfo",new HashObject());
			
		}

		public void GetPath(String typeId,WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke<string>("GetPath",new HashObject(new String []{"typeId"},new Object []{typeId}),onSuccess,null);
			
		}

		public void GetPageInfo(IHashObject queryParams,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetPageInfo",new HashObject(new String []{"queryParams"},new Object []{queryParams}),onSuccess,null);
			
		}
		public IHashObject GetPageInfo(IHashObject queryParams)
		{
			return this.Invoke<IHashObject>("GetPageInfo",new HashObject(new String []{"queryParams"},new Object []{queryParams}));
			
		}

		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo,int selectedIndex,WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("SaveLastSelectPtypeinfo",new HashObject(new String []{"ptypeInfo","selectedIndex"},new Object []{ptypeInfo,selectedIndex}),onSuccess,null);
			
		}
		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo,int selectedIndex)
		{
			this.Invoke("SaveLastSelectPtypeinfo",new HashObject(new String []{"ptypeInfo","selectedIndex"},new Object []{ptypeInfo,selectedIndex}));
			
		}
	}
	public class j_StockDistributeBaseServiceProxy: Carpa.Net.PageServiceProxy
	{
		public j_StockDistributeBaseServiceProxy():base("CarpaServer/CarpaServer.Common.j_StockDistributeBaseService.ajax"){}
	}
	public class BaseFilterRangeServiceProxy: Carpa.Net.PageServiceProxy
	{
		public BaseFilterRangeServiceProxy():base("CarpaServer/CarpaServer.Common.BaseFilterRangeService.ajax"){}
	}
}
