using Carpa;
using Carpa.Basic;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Extensions.Json;
using Carpa.Net;

namespace CarpaServer.Stock.PanDian.Proxy
{
	/// <summary>
	/// Declares only the service path; calls rely on PageServiceProxy.
	/// </summary>
	public class QueryHistoryServiceProxy : PageServiceProxy
	{
		public QueryHistoryServiceProxy() : base( "CarpaServer/CarpaServer.Stock.PanDian.QueryHistoryService.ajax")
        {}
	
	}
}
