/*
 * Proxy for the shop exchange login service with one action, whose callback receives a HashObject.
 */
namespace CarpaServer.ShopExchange.Proxy
{
 
	#region ShopExchangeLoginServiceProxy
	
	public class ShopExchangeLoginServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public ShopExchangeLoginServiceProxy()
			:base("CarpaServer/CarpaServer.ShopExchange.ShopExchangeLoginService.ajax")
		{
		}
		
		/// <summary>
		/// The action name PorductRegister is sent exactly as spelled, and the caller's hash goes
		/// under the key parashash.
		/// </summary>
		public void PorductRegister(global::Carpa.Collections.IHashObject parashash,global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			
			string action="PorductRegister";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "parashash" } , new object[] { parashash });
			
			this.Invoke<global::Carpa.Collections.IHashObject>(action,para,onSuccess,null);
		}
	}
	
	#endregion
}
