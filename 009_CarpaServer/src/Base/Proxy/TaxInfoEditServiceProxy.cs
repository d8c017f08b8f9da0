/*
 * Client proxy for the TaxInfoEditService ajax path, with one call, Save, that sends a hash
 * object.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class TaxInfoEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public TaxInfoEditServiceProxy() : base("CarpaServer/CarpaServer.Base.TaxInfoEditService.ajax")
		{
		}

		/// <summary>
		/// Sends obj under the key "obj" and uses the non-generic handler, so this call reads no
		/// typed result.
		/// </summary>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("Save", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess);
		}
	}
}
