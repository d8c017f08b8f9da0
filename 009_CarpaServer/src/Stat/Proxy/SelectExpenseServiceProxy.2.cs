/*
 * Proxy for the SelectExpenseService endpoint path that forwards SaveUserConfigData calls as named
 * arguments.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy
{

	public class SelectExpenseServiceProxy : PageServiceProxy
	{
		public SelectExpenseServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.SelectExpenseService.ajax")
		{
		}

		public void SaveUserConfigData(String url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess)
		{
			// Keys and values pair up by position, so reordering one array without the other would
			// send each value under the wrong name.
			Invoke("SaveUserConfigData", new HashObject(new String[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" }, new Object[] {url, loadbilltype, begindate, loadbillstate, nflag }), onSuccess, null);
		}
	}
}
