/*
 * Proxies for WMS bill sync and date filter pages. WmsBillUploadServiceProxy exposes three
 * callback-only actions that upload, sync and create bills. Each packs its arguments into a
 * HashObject and sends it through Invoke, and none has a returning overload.
 */
namespace CarpaServer.WMS.BillSync.Proxy
{
 
	#region WmsBillUploadServiceProxy
	
	public class WmsBillUploadServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public WmsBillUploadServiceProxy()
			:base("CarpaServer/CarpaServer.WMS.BillSync.WmsBillUploadService.ajax")
		{
		}
		
		/// <summary>
		/// The bill data travels as one string under collectionString and is not parsed here. The
		/// IList result goes to onSuccess.
		/// </summary>
		public void doUploadBill(string collectionString,global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			string action="doUploadBill";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "collectionString" } , new object[] { collectionString });
			
			this.Invoke<global::System.Collections.IList>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Pairs the selected id string with the grid rows, both sent as given. Unlike the other
		/// two actions, this one delivers a HashObject rather than an IList.
		/// </summary>
		public void doSyncBillInfo(string selectedBillnumerIds,global::System.Collections.IList griddata,global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			
			string action="doSyncBillInfo";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "selectedBillnumerIds","griddata" } , new object[] { selectedBillnumerIds,griddata });
			
			this.Invoke<global::Carpa.Collections.IHashObject>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Both lists are placed in the hash as given, under selectedData and taskList, and the
		/// reply is an IList.
		/// </summary>
		public void doCreateBill(global::System.Collections.IList selectedData,global::System.Collections.IList taskList,global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			string action="doCreateBill";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "selectedData","taskList" } , new object[] { selectedData,taskList });
			
			this.Invoke<global::System.Collections.IList>(action,para,onSuccess,null);
		}
	}
	
	#endregion
}
namespace CarpaServer.WMS.BaseSetting.Proxy
{
 
	#region DateFilterServiceProxy
	
	public class DateFilterServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public DateFilterServiceProxy()
			:base("CarpaServer/CarpaServer.WMS.BaseSetting.DateFilterService.ajax")
		{
		}
	
	}
	
	#endregion
}
