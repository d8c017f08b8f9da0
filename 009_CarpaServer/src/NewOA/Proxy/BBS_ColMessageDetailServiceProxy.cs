/*
 * Client-side proxy that forwards a single DoDel call to the BBS_ColMessageDetailService address
 * through PageServiceProxy.Invoke.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.NewOA.Proxy
{
	using Carpa.Net;


	public class BBS_ColMessageDetailServiceProxy : PageServiceProxy
	{
		public BBS_ColMessageDetailServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColMessageDetailService.ajax")
		{
		}

		public void DoDel(int nId, WebServiceSucceedEventHandler onSuccess)
		{
			// Wraps nId in a HashObject under the key "nId". The handler is the non-generic kind,
			// so onSuccess receives no typed result.
			Invoke("DoDel", new HashObject(new String[]{"nId"}, new Object[]{nId}), onSuccess, null);
		}
	}
}
