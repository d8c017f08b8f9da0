/*
 * Calls the remote Save operation with data under the key "data" and passes onSuccess, which takes
 * a bool result; no failure handler is given.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
	public class Stype_PmPriceInfoBatchUpdateServiceProxy : PageServiceProxy
	{
		public Stype_PmPriceInfoBatchUpdateServiceProxy()
			: base("CarpaServer/CarpaServer.PriceInfo.Stype_PmPriceInfoBatchUpdateService.ajax")
		{
		}

		public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
