using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class OtherStockInOutQueryDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// This proxy adds no calls.
		/// </summary>
		public OtherStockInOutQueryDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.OtherStockInOutQueryDetailService.ajax"){}
	}
}
