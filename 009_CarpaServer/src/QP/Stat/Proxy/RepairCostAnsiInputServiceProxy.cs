using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// RepairCostAnsiInputServiceProxy 维修成本分析表[功能]
	/// </summary>
	public class RepairCostAnsiInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public RepairCostAnsiInputServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Stat.RepairCostAnsiInputService.ajax")
		{
		}
	}
}
