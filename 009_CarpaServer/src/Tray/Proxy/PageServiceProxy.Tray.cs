/*
 * Proxy for the tray start service: logout, a cloud-mode flag and a service start check, each sent
 * with an empty HashObject.
 */
namespace CarpaServer.Tray.Proxy
{
 
	#region TrayStartServiceProxy
	
	public class TrayStartServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public TrayStartServiceProxy()
			:base("CarpaServer/CarpaServer.Tray.TrayStartService.ajax")
		{
		}
		
		public void Logout(global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			this.Invoke("Logout",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		/// <summary>
		/// This overload has no callback and no return value: the call goes out through the
		/// two-argument Invoke, and its result is not used.
		/// </summary>
		public void Logout()
		{
			
			this.Invoke("Logout",new global::Carpa.Collections.HashObject());
		}
		
		public void GetIsCloudModel(global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			this.Invoke<bool>("GetIsCloudModel",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public bool GetIsCloudModel()
		{
			
			return this.Invoke<bool>("GetIsCloudModel",new global::Carpa.Collections.HashObject());
		}
		
		/// <summary>
		/// Only a callback form exists for this action, and it takes an untyped handler.
		/// </summary>
		public void ServicesIsStart(global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			this.Invoke("ServicesIsStart",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
	}
	
	#endregion
}
