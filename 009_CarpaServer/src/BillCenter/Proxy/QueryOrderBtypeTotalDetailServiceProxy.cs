/*
 * Points a page proxy at the QueryOrderBtypeTotalDetailService ajax endpoint and declares no calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class QueryOrderBtypeTotalDetailServiceProxy : PageServiceProxy
	{
		public QueryOrderBtypeTotalDetailServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.QueryOrderBtypeTotalDetailService.ajax"){}
	}
}
