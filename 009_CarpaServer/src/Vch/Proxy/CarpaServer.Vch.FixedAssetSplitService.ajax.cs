/*
 * Calls doDeleted on the remote FixedAssetSplitService, sending the int nid and reporting a bool
 * result through the callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class FixedAssetSplitServiceProxy : PageServiceProxy
	{
		public FixedAssetSplitServiceProxy()  : base("CarpaServer/CarpaServer.Vch.FixedAssetSplitService.ajax")
		{
		}

		public void doDeleted(int nid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "doDeleted";
			// nid is an int, so it is boxed into the object array.
			base.Invoke<bool>(method, new HashObject(new []{"nid"}, new object[]{nid}), onSuccess, null);
		}
	}
}
