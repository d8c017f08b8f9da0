using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// 当期销售趋势
	/// </summary>
	public class SaleCurrentChartQueryInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 当期销售趋势
		/// </summary>
		public SaleCurrentChartQueryInputServiceProxy()
		:base("CarpaServer/CarpaServer.Stat.SaleCurrentChartQueryInputService.ajax")
		{
		}
	}
}
