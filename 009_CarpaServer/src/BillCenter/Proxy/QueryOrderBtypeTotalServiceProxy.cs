/*
 * Points a page proxy at the QueryOrderBtypeTotalService ajax endpoint and declares no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class QueryOrderBtypeTotalServiceProxy : PageServiceProxy
	{
		public QueryOrderBtypeTotalServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.QueryOrderBtypeTotalService.ajax"){}
	}
}
