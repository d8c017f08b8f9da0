/*
 * Page service proxy for the Common MultPtypeSelectorService endpoint. Each method packs its
 * arguments into a HashObject keyed by parameter name and calls the inherited Invoke with the
 * remote method name. Most calls come as a pair: a callback form that takes a success handler, and
 * a form that returns the result or simply completes. GetPath has only the callback form.
 */
namespace CarpaServer.Common.Proxy
{
	using System;
	using Carpa.Collections;
	using Carpa.Net;
	public class MultPtypeSelectorServiceProxy : PageServiceProxy
	{
 public MultPtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.MultPtypeSelectorService.ajax")
 {
 }
		/// <summary>
		/// Sends the object under "obj"; the untyped handler means no result value comes back.
		/// </summary>
		public void SaveTempPtypeInfo(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke("SaveTempPtypeInfo",p, onSuccess);
		}

		public void SaveTempPtypeInfo(IHashObject obj)
		{
			var p = new HashObject(new string[] { "obj",
}, new object[] { obj,
});
			Invoke("SaveTempPtypeInfo",p);
		}

		/// <summary>
		/// Takes no arguments, so it sends an empty HashObject; the stored list comes back as an
		/// untyped IList.
		/// </summary>
		public void GetTempPtypeInfo(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetTempPtypeInfo", new HashObject(), onSuccess);
		}

		public System.Collections.IList GetTempPtypeInfo()
		{
			return Invoke<System.Collections.IList>("GetTempPtypeInfo", new HashObject());
		}

		/// <summary>
		/// Same remote method name and "typeId" key as PtypeListServiceProxy.GetPath, but this one
		/// is routed to this class's endpoint.
		/// </summary>
		public void GetPath(string typeId, WebServiceSucceedEventHandler<System.String> onSuccess)
		{
			var p = new HashObject(new string[] { "typeId",
}, new object[] { typeId,
});
			Invoke<System.String>("GetPath",p, onSuccess);
		}

		/// <summary>
		/// Sends the query parameters nested under "queryParams" and receives an IHashObject back.
		/// </summary>
		public void GetPageInfo(IHashObject queryParams, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			var p = new HashObject(new string[] { "queryParams",
}, new object[] { queryParams,
});
			Invoke<Carpa.Collections.IHashObject>("GetPageInfo",p, onSuccess);
		}

		public Carpa.Collections.IHashObject GetPageInfo(IHashObject queryParams)
		{
			var p = new HashObject(new string[] { "queryParams",
}, new object[] { queryParams,
});
			return Invoke<Carpa.Collections.IHashObject>("GetPageInfo",p);
		}

		/// <summary>
		/// Sends the chosen row under "ptypeInfo" together with its int index under
		/// "selectedIndex", in that order.
		/// </summary>
		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo, int selectedIndex, WebServiceSucceedEventHandler onSuccess)
		{
			var p = new HashObject(new string[] { "ptypeInfo",
  "selectedIndex",
}, new object[] { ptypeInfo, 
  selectedIndex,
});
			Invoke("SaveLastSelectPtypeinfo",p, onSuccess);
		}

		/// <summary>
		/// Non-callback twin of the overload above; it sends the same two keys and discards any
		/// result.
		/// </summary>
		public void SaveLastSelectPtypeinfo(IHashObject ptypeInfo, int selectedIndex)
		{
			var p = new HashObject(new string[] { "ptypeInfo",
  "selectedIndex",
}, new object[] { ptypeInfo, 
  selectedIndex,
});
			Invoke("SaveLastSelectPtypeinfo",p);
		}

	}
}
