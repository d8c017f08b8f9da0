/*
 * Calls the remote Save operation with data keyed "data", through the non-generic Invoke and
 * handler, so no typed result comes back; no failure handler is given.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class AccountMaintainceServiceProxy : PageServiceProxy
	{
		public AccountMaintainceServiceProxy()
			: base("CarpaServer/CarpaServer.Account.AccountMaintainceService.ajax")
		{
		}

		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
