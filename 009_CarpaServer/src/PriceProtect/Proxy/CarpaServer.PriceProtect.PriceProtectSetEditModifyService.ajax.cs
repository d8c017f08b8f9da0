/*
 * Sends obj under the key "obj" to the remote SavePpDataModify operation; the int result goes to
 * onSuccess, with a null failure handler.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
	public class PriceProtectSetEditModifyServiceProxy : PageServiceProxy
	{
		public PriceProtectSetEditModifyServiceProxy()
			: base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetEditModifyService.ajax")
		{
		}

		public void SavePpDataModify(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("SavePpDataModify", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
