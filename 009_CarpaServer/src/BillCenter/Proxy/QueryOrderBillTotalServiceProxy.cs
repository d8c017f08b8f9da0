using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{	
	/// <summary>
	/// Service Fascade of QueryOrderBillTotalService.
	/// </summary>
	public class QueryOrderBillTotalServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of QueryOrderBillTotalService.
		/// </summary>
		public QueryOrderBillTotalServiceProxy():base("CarpaServer/CarpaServer.BillCenter.QueryOrderBillTotalService.ajax"){}
	}
}
