/*
 * Binds a page service proxy to its service path and adds no operations of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class Js_GainReportMonthServiceProxy : PageServiceProxy
	{
		public Js_GainReportMonthServiceProxy()
			: base("CarpaServer/CarpaServer.Account.Js_GainReportMonthService.ajax")
		{
		}
	}
}
