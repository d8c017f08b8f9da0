/*
 * Offers three callback calls to the service at the constructor's path, none with a failure
 * handler. Two send an int under the key "type" and receive an IList. One sends a whole IList
 * under "list" and receives a bool.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpConsumerContrastSettingServiceProxy : PageServiceProxy
	{
		public WmsErpConsumerContrastSettingServiceProxy()
			: base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpConsumerContrastSettingService.ajax")
		{
		}

		public void doDownInfo(int type, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The int type is boxed into the object array, alongside its key "type".
			base.Invoke<IList>("doDownInfo", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void doSaveSetting(IList list, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("doSaveSetting", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void doQueryLocaltionBtypeInfo(int type, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("doQueryLocaltionBtypeInfo", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
