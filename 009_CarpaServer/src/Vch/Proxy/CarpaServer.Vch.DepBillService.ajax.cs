/*
 * Extends MoneyBillServiceProxy rather than PageServiceProxy and adds one call. That call sends
 * stypeid and dtypeid and hands an IList result to onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	public class DepBillServiceProxy : MoneyBillServiceProxy
	{
		public DepBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.DepBillService.ajax")
		{
		}

		public void GetFperiodPlanDeprecition(string stypeid, string dtypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetFperiodPlanDeprecition", new HashObject(new string[] { "stypeid", "dtypeid" }, new object[] { stypeid, dtypeid }), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
