/*
 * Two callback calls that each report a bool. DoSyncService sends one string under "typesid", and
 * DoDelSyncService sends an IList under "list". Neither passes a failure handler, and the proxy
 * keeps no state of its own.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy
{
	public class BtypeInfoSyncServiceProxy : PageServiceProxy
	{
		public BtypeInfoSyncServiceProxy()
			: base("CarpaServer/CarpaServer.WdShop.BtypeInfoSyncService.ajax")
		{
		}

		public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("DoSyncService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, (WebServiceFailedEventHandler)null);
		}

		public void DoDelSyncService(IList list, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("DoDelSyncService", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
