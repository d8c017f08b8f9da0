/*
 * Wraps the remote GetStypeAll call on the BillStypeSelectorService ajax path.
 */
using Carpa.Net;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class BillStypeSelectorServiceProxy : PageServiceProxy
	{
		public BillStypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BillStypeSelectorService.ajax")
		{}
		public void GetStypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// pageParams travels as one object under its own key, and the handler expects the
			// result as an IList.
			Invoke("GetStypeAll", new HashObject(new string[]{"pageParams"}, new object[]{pageParams}), onSuccess);
			
		}
	}
}
