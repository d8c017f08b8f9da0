using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{		
	/// <summary>
	/// Service Fascade of ColorGroupService.
	/// </summary>
	public class ColorGroupServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of ColorGroupService.
		/// </summary>
		public ColorGroupServiceProxy():base("CarpaServer/CarpaServer.Base.ColorGroupService.ajax"){}

		/// <summary>
		/// Invoke ColorGroupService.FzGetPath(mode, typeid).
		/// </summary>
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The same remote name "FzGetPath" exists on other services; which one runs depends
			// only on the service path given to the base constructor.
			Invoke<string>("FzGetPath", new HashObject(//IHashObject
				new string[]{"mode","typeid"},
				new object[]{mode,typeid}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke ColorGroupService.Delete(obj, pagerId).
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// pagerId goes with the record so the server can tell which pager the delete belongs
			// to; the key name must stay "pagerId".
			Invoke<bool>("Delete", new HashObject(//IHashObject
				new string[]{"obj","pagerId"},
				new object[]{obj,pagerId}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke ColorGroupService.SaveOrder(data, mode).
		/// </summary>
		public void SaveOrder(System.Collections.IList data, string mode, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// data is an untyped list, so its element types are not checked on the client; the int
			// result is delivered through the callback.
			Invoke<int>("SaveOrder", new HashObject(//IHashObject
				new string[]{"data","mode"},
				new object[]{data,mode}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke ColorGroupService.BranchType(BaseType, typeid).
		/// </summary>
		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The key "BaseType" is capitalised and must stay so to match the server parameter.
			Invoke<bool>("BranchType", new HashObject(//IHashObject
				new string[]{"BaseType","typeid"},
				new object[]{BaseType,typeid}
				) , onSuccess);
		}
	}
}
