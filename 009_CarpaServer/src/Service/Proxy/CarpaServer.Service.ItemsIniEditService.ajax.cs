/*
 * Calls the remote Save operation with obj under the key "obj", using the non-generic Invoke and
 * handler, so no typed result is returned.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	public class ItemsIniEditServiceProxy : PageServiceProxy
	{
		public ItemsIniEditServiceProxy()
			: base("CarpaServer/CarpaServer.Service.ItemsIniEditService.ajax")
		{
		}

		public void Save(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
