/*
 * Binds the PanDian QueryHistoryService .ajax path to PageServiceProxy and adds no calls of its
 * own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.PanDian.Proxy
{
	public class QueryHistoryServiceProxy : PageServiceProxy
	{
		public QueryHistoryServiceProxy() : base( "CarpaServer/CarpaServer.Stock.PanDian.QueryHistoryService.ajax")
        {}
	
	}
}
