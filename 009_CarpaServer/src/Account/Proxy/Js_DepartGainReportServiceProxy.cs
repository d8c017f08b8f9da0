/*
 * Declares a page service proxy with no methods beyond the constructor that fixes its ajax path.
 */
using Carpa.Net;
using Carpa.Session;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	public class Js_DepartGainReportServiceProxy : PageServiceProxy
	{
		public Js_DepartGainReportServiceProxy():base("CarpaServer/CarpaServer.Account.Js_DepartGainReportService.ajax")
		{}
	}
}
