/*
 * Calls okIniAccount on the remote CalPeriodBalanceService. It sends the stypeid string under the
 * key "stypeid" and delivers the returned IList to the callback; there is no blocking overload.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class CalPeriodBalanceServiceProxy : PageServiceProxy
	{
		public CalPeriodBalanceServiceProxy()  : base("CarpaServer/CarpaServer.Service.CalPeriodBalanceService.ajax")
		{
		}

		public void okIniAccount(string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var method = "okIniAccount";
			base.Invoke<System.Collections.IList>(method, new HashObject(new []{"stypeid"}, new object[]{stypeid}), onSuccess, null);
		}
	}
}
