using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{	
	/// <summary>
	/// Service Fascade of QueryOrderDetailService.
	/// </summary>
	public class QueryOrderDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of QueryOrderDetailService.
		/// </summary>
		public QueryOrderDetailServiceProxy():base("CarpaServer/CarpaServer.BillCenter.QueryOrderDetailService.ajax"){}

		/// <summary>
		/// Invoke QueryOrderDetailService.CheckBillStatus(VchCode).
		/// </summary>
		public void CheckBillStatus(int VchCode, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// VchCode is sent as an int, and the key keeps its capital V to match the server
			// parameter.
			Invoke<int>("CheckBillStatus", new HashObject(//IHashObject
				new string[]{"VchCode"},
				new object[]{VchCode}
				) , onSuccess);
		}
	}
}
