/*
 * Client proxy for the EshopRegisterBindService ajax path, with a registration call that returns a
 * hash object and a clear call that returns nothing.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
	public class EshopRegisterBindServiceProxy : Carpa.Net.PageServiceProxy
	{
		public EshopRegisterBindServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopRegisterBindService.ajax")
		{
		}

		/// <summary>
		/// Forwards parashash whole under the key "parashash"; the hash object reply is handed to
		/// onSuccess.
		/// </summary>
		public void PorductRegister(IHashObject parashash, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("PorductRegister", new HashObject(new string[]{"parashash"}, new object[]{parashash}), onSuccess);
		}

		/// <summary>
		/// Clears the bound account on the server (the bind page's relogin).
		/// </summary>
		public void ClearAccountInfo()
		{
			// Uses the Invoke overload that takes no handler, so the caller receives no result or
			// callback.
			Invoke("ClearAccountInfo", new HashObject());
		}
	}
}
