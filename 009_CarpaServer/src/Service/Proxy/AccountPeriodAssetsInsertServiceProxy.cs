/*
 * Proxy for the AccountPeriodAssetsInsertService endpoint exposing six calls, each only in handler
 * form. Five reply with a bool and GetCardData with a hash object. Each call sends one argument,
 * either a hash object or a list, under the key "par", "o" or "list".
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy
{
	public class AccountPeriodAssetsInsertServiceProxy : PageServiceProxy
	{
		public AccountPeriodAssetsInsertServiceProxy() : base("CarpaServer/CarpaServer.Service.AccountPeriodAssetsInsertService.ajax")
		{
		}
		public void SaveNull(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("SaveNull", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);
		}
		/// <summary>
		/// Takes an IList but replies with a single IHashObject, unlike the bool-returning calls
		/// around it.
		/// </summary>
		public void GetCardData(IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetCardData", new HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
		}
		/// <summary>
		/// IsHasData and IsIniAccountHasData send the same key "o" and differ only in the
		/// method-name string.
		/// </summary>
		public void IsHasData(IHashObject o, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IsHasData", new HashObject(new string[]{"o"}, new object[]{o}), onSuccess, null);
		}
		public void IsIniAccountHasData(IHashObject o, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IsIniAccountHasData", new HashObject(new string[]{"o"}, new object[]{o}), onSuccess, null);
		}
		/// <summary>
		/// Save sends a whole list in one request, whereas SaveAssets below sends a single hash
		/// object.
		/// </summary>
		public void Save(IList list, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Save", new HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
		}
		public void SaveAssets(IHashObject o, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("SaveAssets", new HashObject(new string[]{"o"}, new object[]{o}), onSuccess, null);
		}
	}
}
