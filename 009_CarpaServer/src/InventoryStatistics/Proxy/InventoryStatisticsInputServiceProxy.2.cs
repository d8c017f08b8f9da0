using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.InventoryStatistics.Proxy
{
	/// <summary>
	/// InventoryStatisticsInputServiceProxy 库存统计
	/// </summary>
	public class InventoryStatisticsInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public InventoryStatisticsInputServiceProxy() :
			base("CarpaServer/CarpaServer.InventoryStatistics.InventoryStatisticsInputService.ajax")
		{
		}
	}
}
