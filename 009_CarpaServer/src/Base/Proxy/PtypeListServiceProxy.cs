/*
 * Page service proxy for the Base PtypeListService endpoint. Every method builds a HashObject
 * whose keys match its own parameter names, with the values array in the same order. It then calls
 * the inherited Invoke with the remote method name. Many calls come in pairs: one form takes a
 * WebServiceSucceedEventHandler and receives the result there, and the other returns Invoke's
 * result directly. Delete, Stop, Start, SyncWdPtypeInfo, the BatchSet calls and
 * CheckIsBelvovelPtype exist only in the callback form. Calls with no parameters send an empty
 * HashObject rather than null.
 */
namespace CarpaServer.Base.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class PtypeListServiceProxy : PageServiceProxy
	{
 public PtypeListServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeListService.ajax")
 {
 }
		/// <summary>
		/// The call takes no arguments, so an empty HashObject is sent; the Boolean result reaches
		/// onSuccess.
		/// </summary>
		public void CheckCanSerial(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			Invoke<System.Boolean>("CheckCanSerial", new HashObject(), onSuccess);
		}

		public bool CheckCanSerial()
		{
			return Invoke<System.Boolean>("CheckCanSerial", new HashObject());
		}

		/// <summary>
		/// Sends the id and an int flag; the handler is the untyped kind, so no result value is
		/// delivered.
		/// </summary>
		public void StopBuy(string ptypeid, int val, WebServiceSucceedEventHandler onSuccess)
		{
			var p = new HashObject(new string[] { "ptypeid",
  "val",
}, new object[] { ptypeid, 
  val,
});
			Invoke("StopBuy",p, onSuccess);
		}

		/// <summary>
		/// Three arguments are packed with keys in the same order as the values: customitemfrom,
		/// id, itemid.
		/// </summary>
		public void SyncFreeitem(int customitemfrom, string id, string itemid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "customitemfrom",
  "id",
  "itemid",
}, new object[] { customitemfrom, 
  id, 
  itemid,
});
			Invoke<System.Boolean>("SyncFreeitem",p, onSuccess);
		}

		/// <summary>
		/// Returning twin of the callback SyncFreeitem above; it sends the same three keys.
		/// </summary>
		public bool SyncFreeitem(int customitemfrom, string id, string itemid)
		{
			var p = new HashObject(new string[] { "customitemfrom",
  "id",
  "itemid",
}, new object[] { customitemfrom, 
  id, 
  itemid,
});
			return Invoke<System.Boolean>("SyncFreeitem",p);
		}

		/// <summary>
		/// Sends the whole IHashObject nested under the single key "obj"; the remote side answers
		/// with a string.
		/// </summary>
		public void SyncWdPtypeInfo(IHashObject obj, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke<System.String>("SyncWdPtypeInfo",p, onSuccess);
		}

		/// <summary>
		/// Delete, Stop and Start share one shape: the row object under "obj" plus a pagerId
		/// string, with a Boolean result.
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
  "pagerId",
}, new object[] { obj, 
  pagerId,
});
			Invoke<System.Boolean>("Delete",p, onSuccess);
		}

		/// <summary>
		/// Sends the id under the lowercase key "typeid"; the result is an untyped IList.
		/// </summary>
		public void GetTypeidAll(string typeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var p = new HashObject(new string[] { "typeid",
}, new object[] { typeid,
});
			Invoke<System.Collections.IList>("GetTypeidAll",p, onSuccess);
		}

		public System.Collections.IList GetTypeidAll(string typeid)
		{
			var p = new HashObject(new string[] { "typeid",
}, new object[] { typeid,
});
			return Invoke<System.Collections.IList>("GetTypeidAll",p);
		}

		/// <summary>
		/// Sends the object together with an int count, and the remote int result is handed to
		/// onSuccess.
		/// </summary>
		public void BatchDeleteBase(IHashObject obj, int count, WebServiceSucceedEventHandler<int> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
  "count",
}, new object[] { obj, 
  count,
});
			Invoke<int>("BatchDeleteBase",p, onSuccess);
		}

		/// <summary>
		/// Returning form of BatchDeleteBase; it yields the int from Invoke directly.
		/// </summary>
		public int BatchDeleteBase(IHashObject obj, int count)
		{
			var p = new HashObject(new string[] { "obj",
  "count",
}, new object[] { obj, 
  count,
});
			return Invoke<int>("BatchDeleteBase",p);
		}

		public void Stop(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
  "pagerId",
}, new object[] { obj, 
  pagerId,
});
			Invoke<System.Boolean>("Stop",p, onSuccess);
		}

		/// <summary>
		/// Uses the key "typeid" in lowercase, as GetTypeidAll does; the Boolean result goes to
		/// onSuccess.
		/// </summary>
		public void IsHaveStock(string typeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "typeid",
}, new object[] { typeid,
});
			Invoke<System.Boolean>("IsHaveStock",p, onSuccess);
		}

		public bool IsHaveStock(string typeid)
		{
			var p = new HashObject(new string[] { "typeid",
}, new object[] { typeid,
});
			return Invoke<System.Boolean>("IsHaveStock",p);
		}

		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
  "pagerId",
}, new object[] { obj, 
  pagerId,
});
			Invoke<System.Boolean>("Start",p, onSuccess);
		}

		/// <summary>
		/// The key here is "typeId" with a capital I, unlike "typeid" in GetTypeidAll and
		/// IsHaveStock, so the spelling must match this method's remote parameter.
		/// </summary>
		public void GetPath(string typeId, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			var p = new HashObject(new string[] { "typeId",
}, new object[] { typeId,
});
			Invoke<System.String>("GetPath",p, onSuccess);
		}

		public string GetPath(string typeId)
		{
			var p = new HashObject(new string[] { "typeId",
}, new object[] { typeId,
});
			return Invoke<System.String>("GetPath",p);
		}

		/// <summary>
		/// No arguments and no typed result: an empty HashObject goes out and the untyped handler
		/// is used.
		/// </summary>
		public void CreateBarcode(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("CreateBarcode", new HashObject(), onSuccess);
		}

		public void CreateBarcode()
		{
			Invoke("CreateBarcode", new HashObject());
		}

		/// <summary>
		/// Same pattern as CreateBarcode: an empty argument set and no result value.
		/// </summary>
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("UpdateCache", new HashObject(), onSuccess);
		}

		public void UpdateCache()
		{
			Invoke("UpdateCache", new HashObject());
		}

		/// <summary>
		/// The three BatchSet calls each send one row under "rowdata" and receive an IHashObject
		/// back through onSuccess.
		/// </summary>
		public void BatchSetGoodsNumber(IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "rowdata",
}, new object[] { rowdata,
});
			Invoke<Carpa.Collections.IHashObject>("BatchSetGoodsNumber",p, onSuccess);
		}

		public void BatchSetEntryCode(IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "rowdata",
}, new object[] { rowdata,
});
			Invoke<Carpa.Collections.IHashObject>("BatchSetEntryCode",p, onSuccess);
		}

		public void BatchSetSetSerial(IHashObject rowdata, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "rowdata",
}, new object[] { rowdata,
});
			Invoke<Carpa.Collections.IHashObject>("BatchSetSetSerial",p, onSuccess);
		}

		/// <summary>
		/// The single argument is sent under the key "ptype".
		/// </summary>
		public void CheckIsBelvovelPtype(string ptype, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			var p = new HashObject(new string[] { "ptype",
}, new object[] { ptype,
});
			Invoke<System.Boolean>("CheckIsBelvovelPtype",p, onSuccess);
		}
	}
}
