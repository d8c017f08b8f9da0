using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{	
	/// <summary>
	/// Service Fascade of OtherStockInOutQueryListService.
	/// </summary>
	public class OtherStockInOutQueryListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of OtherStockInOutQueryListService.
		/// </summary>
		public OtherStockInOutQueryListServiceProxy():base("CarpaServer/CarpaServer.Stock.OtherStockInOutQueryListService.ajax"){}
	}
}
