/*
 * Forwards lookups and saves to the ExpressEditService ajax path set in the constructor. Every
 * operation comes as a pair: one overload passes an onSuccess handler to Invoke, and the other
 * calls Invoke<T> and returns the result, with T matching the handler's type argument. Arguments
 * are packed into a HashObject whose keys equal the parameter names.
 */
using Carpa.Net;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class ExpressEditServiceProxy : PageServiceProxy
	{
		public ExpressEditServiceProxy() : base("CarpaServer/CarpaServer.Base.ExpressEditService.ajax")
		{}
		public void GetInfoById(string id, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("GetInfoById", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess);
			
		}
		public IHashObject GetInfoById(string id)
		{
			return Invoke<IHashObject>("GetInfoById", new HashObject(new string[]{"id"}, new object[]{id}));
			
		}
		public void GetInfoByIds(string ids, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// ids is sent as a single string value; this proxy does no splitting, yet the result
			// is typed IList.
			Invoke("GetInfoByIds", new HashObject(new string[]{"ids"}, new object[]{ids}), onSuccess);
			
		}
		public IList GetInfoByIds(string ids)
		{
			return Invoke<IList>("GetInfoByIds", new HashObject(new string[]{"ids"}, new object[]{ids}));
			
		}
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke("SaveData", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public int SaveData(IHashObject data)
		{
			return Invoke<int>("SaveData", new HashObject(new string[]{"data"}, new object[]{data}));
			
		}
		public void EditData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke("EditData", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public int EditData(IHashObject data)
		{
			return Invoke<int>("EditData", new HashObject(new string[]{"data"}, new object[]{data}));
			
		}
		public void ExistEqualName(string name, string id, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Both name and id are sent; for example ("A", "7") becomes keys name and id with
			// values "A" and "7", paired by position.
			Invoke("ExistEqualName", new HashObject(new string[]{"name","id"}, new object[]{name,id}), onSuccess);
			
		}
		public bool ExistEqualName(string name, string id)
		{
			return Invoke<bool>("ExistEqualName", new HashObject(new string[]{"name","id"}, new object[]{name,id}));
			
		}
	}
}
