using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{	
	/// <summary>
	/// Service Fascade of QueryOrderPTotalDetailService.
	/// </summary>
	public class QueryOrderPTotalDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of QueryOrderPTotalDetailService.
		/// </summary>
		public QueryOrderPTotalDetailServiceProxy():base("CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalDetailService.ajax"){}
	}
}
