/*
 * Only points the base proxy at its service path and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class BillIndexStatReportListServiceProxy : PageServiceProxy
	{
		public BillIndexStatReportListServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.BillIndexStatReportListService.ajax")
		{
		}
	}
}
