/*
 * Client proxy for one product-list service path. Each method packs its arguments into a
 * HashObject whose keys repeat its own parameter names, then calls Invoke with the remote method
 * name as a string. Nine operations come as a pair, one overload passing the reply to an onSuccess
 * callback and one returning it directly. The other ten exist only in callback form. The class
 * declares no fields, so calls share nothing here beyond what the base class holds.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class PtypeListServiceProxy : PageServiceProxy
	{
		public PtypeListServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeListService.ajax") { }
    
        /// <summary>
        /// Takes no arguments, so empty key and value arrays are sent; the callback receives the
        /// bool reply.
        /// </summary>
        public void CheckCanSerial(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("CheckCanSerial", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
		/// <summary>
		/// Returning twin of the callback form above; both must keep the same method name string,
		/// since that string alone selects the remote call.
		/// </summary>
		public bool CheckCanSerial()
		{
			return Invoke<bool>("CheckCanSerial", new HashObject(new String[]{}, new Object[]{}));
		}
		/// <summary>
		/// Sends the product id and the integer val; the callback type here carries no typed reply
		/// value.
		/// </summary>
		public void StopBuy(string ptypeid, int val, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("StopBuy", new HashObject(new String[]{"ptypeid", "val"}, new Object[]{ptypeid, val}), onSuccess, null);
		}
		/// <summary>
		/// Sends no arguments; the reply arrives as a non-generic IList, so its items come back as
		/// object and callers cast them themselves.
		/// </summary>
		public void GetCustomName(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetCustomName", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
		public System.Collections.IList GetCustomName()
		{
			return Invoke<System.Collections.IList>("GetCustomName", new HashObject(new String[]{}, new Object[]{}));
		}
		/// <summary>
		/// Sends three values under the keys customitemfrom, id and itemid; the int customitemfrom
		/// is boxed into the object array alongside the two strings.
		/// </summary>
		public void SyncFreeitem(int customitemfrom, string id, string itemid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("SyncFreeitem", new HashObject(new String[]{"customitemfrom", "id", "itemid"}, new Object[]{customitemfrom, id, itemid}), onSuccess, null);
		}
		public bool SyncFreeitem(int customitemfrom, string id, string itemid)
		{
			return Invoke<bool>("SyncFreeitem", new HashObject(new String[]{"customitemfrom", "id", "itemid"}, new Object[]{customitemfrom, id, itemid}));
		}
		/// <summary>
		/// Callback-only call that sends a whole hash object under the key obj and reports a
		/// string.
		/// </summary>
		public void SyncWdPtypeInfo(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("SyncWdPtypeInfo", new HashObject(new String[]{"obj"}, new Object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// Delete, Stop and Start share one shape, sending a hash object plus a pager id and
		/// reporting a bool, and differ only in the remote method name.
		/// </summary>
		public void Delete(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Delete", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
		}
		/// <summary>
		/// The key here is typeid in lowercase, while GetPath sends typeId; keys are plain strings,
		/// so each is sent exactly as written.
		/// </summary>
		public void GetTypeidAll(string typeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetTypeidAll", new HashObject(new String[]{"typeid"}, new Object[]{typeid}), onSuccess, null);
		}
		public System.Collections.IList GetTypeidAll(string typeid)
		{
			return Invoke<System.Collections.IList>("GetTypeidAll", new HashObject(new String[]{"typeid"}, new Object[]{typeid}));
		}
		/// <summary>
		/// Sends a hash object together with a count and reports an integer; the returning overload
		/// below sends the identical pair.
		/// </summary>
		public void BatchDeleteBase(Carpa.Collections.IHashObject obj, int count, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("BatchDeleteBase", new HashObject(new String[]{"obj", "count"}, new Object[]{obj, count}), onSuccess, null);
		}
		public int BatchDeleteBase(Carpa.Collections.IHashObject obj, int count)
		{
			return Invoke<int>("BatchDeleteBase", new HashObject(new String[]{"obj", "count"}, new Object[]{obj, count}));
		}
		public void Stop(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Stop", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
		}
		public void IsHaveStock(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IsHaveStock", new HashObject(new String[]{"typeid"}, new Object[]{typeid}), onSuccess, null);
		}
		public bool IsHaveStock(string typeid)
		{
			return Invoke<bool>("IsHaveStock", new HashObject(new String[]{"typeid"}, new Object[]{typeid}));
		}
		public void Start(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Start", new HashObject(new String[]{"obj", "pagerId"}, new Object[]{obj, pagerId}), onSuccess, null);
		}
		/// <summary>
		/// Callback form of GetPath; its returning twin sits at the end of the class and builds the
		/// same single-key hash.
		/// </summary>
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetPath", new HashObject(new String[]{"typeId"}, new Object[]{typeId}), onSuccess, null);
		}
		/// <summary>
		/// CreateBarcode and UpdateCache send no arguments and use the Invoke overload without a
		/// type argument, so neither of their forms yields a value.
		/// </summary>
		public void CreateBarcode(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("CreateBarcode", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
		public void CreateBarcode()
		{
			Invoke("CreateBarcode", new HashObject(new String[]{}, new Object[]{}));
		}
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("UpdateCache", new HashObject(new String[]{}, new Object[]{}), onSuccess, null);
		}
		public void UpdateCache()
		{
			Invoke("UpdateCache", new HashObject(new String[]{}, new Object[]{}));
		}
		/// <summary>
		/// The three BatchSet calls share one shape: a hash object goes out under the key rowdata
		/// and a hash object comes back to the callback.
		/// </summary>
		public void BatchSetGoodsNumber(Carpa.Collections.IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("BatchSetGoodsNumber", new HashObject(new String[]{"rowdata"}, new Object[]{rowdata}), onSuccess, null);
		}
		public void BatchSetEntryCode(Carpa.Collections.IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("BatchSetEntryCode", new HashObject(new String[]{"rowdata"}, new Object[]{rowdata}), onSuccess, null);
		}
		public void BatchSetSetSerial(Carpa.Collections.IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("BatchSetSetSerial", new HashObject(new String[]{"rowdata"}, new Object[]{rowdata}), onSuccess, null);
		}
		/// <summary>
		/// Sends its single value under the key ptype and reports a bool.
		/// </summary>
		public void CheckIsBelvovelPtype(string ptype, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("CheckIsBelvovelPtype", new HashObject(new String[]{"ptype"}, new Object[]{ptype}), onSuccess, null);
		}
		/// <summary>
		/// Sends a file path, a parameter hash and a user code, each under its own key, and reports
		/// a string.
		/// </summary>
		public void Export(string filepath, Carpa.Collections.IHashObject parms, string usercode, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("Export", new HashObject(new String[]{"filepath", "parms", "usercode"}, new Object[]{filepath, parms, usercode}), onSuccess, null);
		}
		/// <summary>
		/// Builds the same single-entry hash as the callback GetPath, using the trailing commas C#
		/// permits in array initialisers, and returns the string reply.
		/// </summary>
		public string GetPath(string typeId)
		{
			var p = new HashObject(new string[] { "typeId",
}, new object[] { typeId,
});
			return Invoke<System.String>("GetPath",p);
		}
    }
}
