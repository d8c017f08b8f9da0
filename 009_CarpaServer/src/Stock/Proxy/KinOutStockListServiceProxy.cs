using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// 出库明细表
	/// </summary>
	public class KinOutStockListServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 出库明细表
		/// </summary>
		public KinOutStockListServiceProxy()
		:base("CarpaServer/CarpaServer.Stock.KinOutStockListService.ajax")
		{
		}
	}
}
