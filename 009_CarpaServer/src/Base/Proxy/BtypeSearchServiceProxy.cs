using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{	
	/// <summary>
	/// Service Fascade of BtypeSearchService.
	/// </summary>
	public class BtypeSearchServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of BtypeSearchService.
		/// </summary>
		public BtypeSearchServiceProxy():base("CarpaServer/CarpaServer.Base.BtypeSearchService.ajax"){}

		/// <summary>
		/// Invoke BtypeSearchService.FzGetPath(mode, typeid).
		/// </summary>
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("FzGetPath", new HashObject(//IHashObject
				new string[]{"mode","typeid"},
				new object[]{mode,typeid}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke BtypeSearchService.GetBtypeLimits(parid).
		/// </summary>
		public void GetBtypeLimits(string parid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Asynchronous form: returns at once and delivers the hash object to onSuccess.
			Invoke<IHashObject>("GetBtypeLimits", new HashObject(//IHashObject
				new string[]{"parid"},
				new object[]{parid}
				) , onSuccess);
		}

		/// <summary>
		/// Blocking overload of the call above, with the same remote name and arguments; the result
		/// is returned directly, so the caller waits for the server's reply.
		/// </summary>
		public IHashObject GetBtypeLimits(string parid)
		{
			// No callback is passed, which selects the Invoke overload that returns the value.
			return Invoke<IHashObject>("GetBtypeLimits", new HashObject(//IHashObject
				new string[]{"parid"},
				new object[]{parid}
				) );
		}

		/// <summary>
		/// Invoke BtypeSearchService.Delete(obj, pagerId).
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Same named pair as the delete on the color group service, but sent to this service's
			// path.
			Invoke<bool>("Delete", new HashObject(//IHashObject
				new string[]{"obj","pagerId"},
				new object[]{obj,pagerId}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke BtypeSearchService.BranchType(BaseType, typeid).
		/// </summary>
		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("BranchType", new HashObject(//IHashObject
				new string[]{"BaseType","typeid"},
				new object[]{BaseType,typeid}
				) , onSuccess);
		}
	}
}
