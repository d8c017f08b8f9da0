/*
 * Calls the remote SaveUserCode operation, sending obj under the key "obj"; onSuccess receives an
 * IList result, and no failure handler is passed.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
	public class PTypeDbmSetEditServiceProxy : PageServiceProxy
	{
		public PTypeDbmSetEditServiceProxy()
			: base("CarpaServer/CarpaServer.PriceProtect.PTypeDbmSetEditService.ajax")
		{
		}

		public void SaveUserCode(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("SaveUserCode", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
