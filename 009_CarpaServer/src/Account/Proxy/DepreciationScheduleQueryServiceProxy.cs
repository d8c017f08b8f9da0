/*
 * Exposes one operation, GetCurrentPeroidDate, which sends stypeid and hands the returned
 * IHashObject only to the onSuccess handler.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class DepreciationScheduleQueryServiceProxy : PageServiceProxy
	{
		public DepreciationScheduleQueryServiceProxy()
			: base("CarpaServer/CarpaServer.Account.DepreciationScheduleQueryService.ajax")
		{
		}
	
		public void GetCurrentPeroidDate(String stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetCurrentPeroidDate", new HashObject(new String[] { "stypeid" }, new Object[] { stypeid }), onSuccess, null);
		}
	}
}
