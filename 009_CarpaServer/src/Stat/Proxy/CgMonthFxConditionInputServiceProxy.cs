using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// 采购月度分析
	/// </summary>
	public class CgMonthFxConditionInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 采购月度分析
		/// </summary>
		public CgMonthFxConditionInputServiceProxy()
		:base("CarpaServer/CarpaServer.Stat.CgMonthFxConditionInputService.ajax")
		{
		}
	}
}
