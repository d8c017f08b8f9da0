/*
 * Proxy for the Te_MonthBalanceService endpoint that exposes CheckStypeStart in two forms. One
 * hands the bool result to an onSuccess callback and the other returns it directly. Both send
 * stypeid as the only entry in the argument HashObject.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.AC;

namespace CarpaServer.AC.Proxy
{
	public class Te_MonthBalanceServiceProxy : PageServiceProxy
	{
		public Te_MonthBalanceServiceProxy()
			: base("CarpaServer/CarpaServer.AC.Te_MonthBalanceService.ajax")
		{
		}

		public void CheckStypeStart(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("CheckStypeStart", new HashObject(new string[1]{"stypeid"}, new object[1]{stypeid}), onSuccess);
		}

		public bool CheckStypeStart(string stypeid)
		{
			return Invoke<bool>("CheckStypeStart", new HashObject(new string[1]{"stypeid"}, new object[1]{stypeid}));
		}

	}
}
