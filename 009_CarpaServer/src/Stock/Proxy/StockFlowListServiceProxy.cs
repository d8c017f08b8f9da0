using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// 仓库出入库
	/// </summary>
	public class StockFlowListServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 仓库出入库
		/// </summary>
		public StockFlowListServiceProxy()
		:base("CarpaServer/CarpaServer.Stock.StockFlowListService.ajax")
		{
		}
	}
}
