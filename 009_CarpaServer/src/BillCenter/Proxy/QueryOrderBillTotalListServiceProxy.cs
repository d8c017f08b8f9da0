/*
 * Points a page proxy at the QueryOrderBillTotalListService ajax endpoint and declares no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class QueryOrderBillTotalListServiceProxy : PageServiceProxy
	{
		public QueryOrderBillTotalListServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.QueryOrderBillTotalListService.ajax"){}
	}
}
