using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// 库龄统计查询
	/// </summary>
	public class PtypeStockQueryInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 库龄统计查询
		/// </summary>
		public PtypeStockQueryInputServiceProxy()
		:base("CarpaServer/CarpaServer.Stat.PtypeStockQueryInputService.ajax")
		{
		}
	}
}
