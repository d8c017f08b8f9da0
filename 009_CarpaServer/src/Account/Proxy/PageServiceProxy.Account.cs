/*
 * Client-side proxies for account pages: each class hands its base PageServiceProxy a service
 * address built as CarpaServer/, then the namespace without .Proxy, then the class name without
 * Proxy, then .ajax. Most classes only set that address; LicenceDownloadServiceProxy and
 * AccountDzsmServiceProxy each add one action. Both actions follow the same path: they pack the
 * arguments into a HashObject keyed by name and call Invoke with the action string and the
 * caller's callback. The outcome therefore arrives through onSuccess rather than as a return
 * value.
 */
namespace CarpaServer.Account.Proxy
{
 
	#region PTypeJsCxListServiceProxy
	
	public class PTypeJsCxListServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public PTypeJsCxListServiceProxy()
			:base("CarpaServer/CarpaServer.Account.PTypeJsCxListService.ajax")
		{
		}
	
	}
	
	#endregion
	#region PTypeJsCxInputServiceProxy
	
	public class PTypeJsCxInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public PTypeJsCxInputServiceProxy()
			:base("CarpaServer/CarpaServer.Account.PTypeJsCxInputService.ajax")
		{
		}
	
	}
	
	#endregion
	#region LicenceDownloadServiceProxy
	
	public class LicenceDownloadServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public LicenceDownloadServiceProxy()
			:base("CarpaServer/CarpaServer.Account.LicenceDownloadService.ajax")
		{
		}
		
		/// <summary>
		/// For DeleteLicence(7, "p2", cb) the request carries action DeleteLicence with id=7 and
		/// pagerId="p2". The key array and the value array are paired by position, so their order
		/// must stay in step.
		/// </summary>
		public void DeleteLicence(int id,string pagerId,global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			string action="DeleteLicence";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "id","pagerId" } , new object[] { id,pagerId });
			
			this.Invoke(action,para,onSuccess,null);
		}
	}
	
	#endregion
	#region EmpHkFxFbDetailServiceProxy
	
	public class EmpHkFxFbDetailServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public EmpHkFxFbDetailServiceProxy()
			:base("CarpaServer/CarpaServer.Account.EmpHkFxFbDetailService.ajax")
		{
		}
	
	}
	
	#endregion
	#region DepYfCxLineServiceProxy
	
	public class DepYfCxLineServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public DepYfCxLineServiceProxy()
			:base("CarpaServer/CarpaServer.Account.DepYfCxLineService.ajax")
		{
		}
	
	}
	
	#endregion
	#region ArapHistoryCx_LineServiceProxy
	
	public class ArapHistoryCx_LineServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public ArapHistoryCx_LineServiceProxy()
			:base("CarpaServer/CarpaServer.Account.ArapHistoryCx_LineService.ajax")
		{
		}
	
	}
	
	#endregion
	#region AccountDzsmServiceProxy
	
	public class AccountDzsmServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public AccountDzsmServiceProxy()
			:base("CarpaServer/CarpaServer.Account.AccountDzsmService.ajax")
		{
		}
		
		/// <summary>
		/// The handler is the untyped WebServiceSucceedEventHandler, so no result value is read
		/// here. btypeid and explain are sent as the given strings, with no checks.
		/// </summary>
		public void UpdateDz(string btypeid,string explain,global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			string action="UpdateDz";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "btypeid","explain" } , new object[] { btypeid,explain });
			
			this.Invoke(action,para,onSuccess,null);
		}
	}
	
	#endregion
}
