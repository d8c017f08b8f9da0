/*
 * Forwards calls to the Ac_ItemsListService ajax path fixed in the constructor; every method packs
 * its arguments into a HashObject keyed by parameter name and passes it, with a literal remote
 * method name, to the inherited Invoke. Paired overloads differ only in how they handle the
 * result: the one taking onSuccess passes that handler to Invoke, and the other calls Invoke<T>
 * and returns the value.
 */
using Carpa.Net;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class Ac_ItemsListServiceProxy : PageServiceProxy
	{
		public Ac_ItemsListServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemsListService.ajax")
		{}
		public void GetPath(string nParid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The keys and values arrays pair up by position, so "nParid" goes with the nParid
			// argument; keep both arrays in the same order when adding a parameter.
			Invoke("GetPath", new HashObject(new string[]{"nParid"}, new object[]{nParid}), onSuccess);
			
		}
		public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("DoUpdate", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void SyncAccountInfo(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke("SyncAccountInfo", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public string SyncAccountInfo(IHashObject data)
		{
			return Invoke<string>("SyncAccountInfo", new HashObject(new string[]{"data"}, new object[]{data}));
			
		}
		public void GetDetails(object nid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke("GetDetails", new HashObject(new string[]{"nid"}, new object[]{nid}), onSuccess);
			
		}
		public IList GetDetails(object nid)
		{
			return Invoke<IList>("GetDetails", new HashObject(new string[]{"nid"}, new object[]{nid}));
			
		}
		public void GetVerifyidByStypeID(string stypeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke("GetVerifyidByStypeID", new HashObject(new string[]{"stypeid"}, new object[]{stypeid}), onSuccess);
			
		}
		public string GetVerifyidByStypeID(string stypeid)
		{
			return Invoke<string>("GetVerifyidByStypeID", new HashObject(new string[]{"stypeid"}, new object[]{stypeid}));
			
		}
		public void DoAllowCategory(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke("DoAllowCategory", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void GetTypNameByParID(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("GetTypNameByParID", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess);
			
		}
		public IHashObject GetTypNameByParID(IHashObject par)
		{
			return Invoke<IHashObject>("GetTypNameByParID", new HashObject(new string[]{"par"}, new object[]{par}));
			
		}
		public void CheckLimitAddCopyCategory(string parid, string baseType, int type, WebServiceSucceedEventHandler onSuccess)
		{
			// With parid "5", baseType "x" and type 1, the HashObject gets keys parid, baseType
			// and type, paired with "5", "x" and the boxed int 1.
			Invoke("CheckLimitAddCopyCategory", new HashObject(new string[]{"parid","baseType","type"}, new object[]{parid,baseType,type}), onSuccess);
			
		}
		public void CheckLimitAddCopyCategory(string parid, string baseType, int type)
		{
			// Calls Invoke without a handler and returns nothing, so the caller gets no result
			// from this overload.
			Invoke("CheckLimitAddCopyCategory", new HashObject(new string[]{"parid","baseType","type"}, new object[]{parid,baseType,type}));
			
		}
	}
}
