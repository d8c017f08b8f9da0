/*
 * Client proxy tied to the APIBill API_ApplicationReportService ajax address, adding no calls of
 * its own to PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.APIBill.Proxy
{
	/// <summary>
	/// API_ApplicationReportServiceProxy
	/// </summary>
	public class API_ApplicationReportServiceProxy : PageServiceProxy
	{
		public API_ApplicationReportServiceProxy() : base("CarpaServer/CarpaServer.APIBill.API_ApplicationReportService.ajax") { }
		
	}
}
