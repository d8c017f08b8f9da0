/*
 * Client for the StockSearchService. FzGetPath, Delete and BranchType send the same method names
 * and keys as AttributeVServiceProxy does, but to a different endpoint. GetKtypeLimits adds a
 * lookup by parid, whose map reply can come through a callback or be returned directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class StockSearchServiceProxy : PageServiceProxy
	{
		public StockSearchServiceProxy() : base("CarpaServer/CarpaServer.Base.StockSearchService.ajax"){}
		
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("FzGetPath", new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid}), onSuccess, null);
		}
		
		public void GetKtypeLimits(string parid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetKtypeLimits", new HashObject(new string[]{"parid"}, new object[]{parid}), onSuccess, null);
		}
		/// <summary>
		/// Builds the same one-entry map as the callback overload. If the key string parid changes,
		/// keep it identical in both overloads.
		/// </summary>
		public IHashObject GetKtypeLimits(string parid)
		{
			return Invoke<IHashObject>("GetKtypeLimits", new HashObject(new string[]{"parid"}, new object[]{parid}));
		}
		
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Delete", new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId}), onSuccess, null);
		}
		
		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("BranchType", new HashObject(new string[]{"BaseType", "typeid"}, new object[]{BaseType, typeid}), onSuccess, null);
		}
	}
}
