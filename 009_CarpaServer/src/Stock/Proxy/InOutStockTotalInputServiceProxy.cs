using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// 出入库统计表
	/// </summary>
	public class InOutStockTotalInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 出入库统计表
		/// </summary>
		public InOutStockTotalInputServiceProxy()
		:base("CarpaServer/CarpaServer.Stock.InOutStockTotalInputService.ajax")
		{
		}
	}
}
