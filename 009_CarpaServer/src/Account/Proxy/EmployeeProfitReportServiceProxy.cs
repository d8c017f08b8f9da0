/*
 * Sends a ctypeid to the EmployeeProfitReportService's CheckConfig method and passes the boolean
 * reply to the callback. There is no form that returns the value directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	public class EmployeeProfitReportServiceProxy : PageServiceProxy
	{
		public EmployeeProfitReportServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeProfitReportService.ajax"){}
		
		public void CheckConfig(string ctypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("CheckConfig", new HashObject(new string[]{"ctypeid"}, new object[]{ctypeid}), onSuccess, null);
		}
	}
}
