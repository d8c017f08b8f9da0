/*
 * Client calls into the AttributeVService. FzGetPath delivers a string, while Delete and
 * BranchType deliver booleans, each to a callback. Every method packs its arguments into a
 * HashObject built from two parallel arrays, where each key string sits at the same position as
 * its value.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class AttributeVServiceProxy : PageServiceProxy
	{
		public AttributeVServiceProxy() : base("CarpaServer/CarpaServer.Base.AttributeVService.ajax"){}
		
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("FzGetPath", new HashObject(new string[]{"mode", "typeid"}, new object[]{mode, typeid}), onSuccess, null);
		}
		
		/// <summary>
		/// obj is nested whole inside the argument map under the key obj, next to the pagerId
		/// string.
		/// </summary>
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
