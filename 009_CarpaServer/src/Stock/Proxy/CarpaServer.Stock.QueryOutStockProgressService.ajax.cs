/*
 * Points a page service proxy at the QueryOutStockProgressService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class QueryOutStockProgressServiceProxy : PageServiceProxy
	{
		public QueryOutStockProgressServiceProxy()  : base("CarpaServer/CarpaServer.Stock.QueryOutStockProgressService.ajax")
		{
		}

	}
}
