using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{	
	/// <summary>
	/// Service Fascade of QueryOrderPTotalService.
	/// </summary>
	public class QueryOrderPTotalServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of QueryOrderPTotalService.
		/// </summary>
		public QueryOrderPTotalServiceProxy():base("CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalService.ajax"){}
	}
}
