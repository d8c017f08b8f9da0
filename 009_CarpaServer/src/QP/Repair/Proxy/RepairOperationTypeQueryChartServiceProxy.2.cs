using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// RepairOperationTypeQueryChartServiceProxy 复杂项目统计表[功能]
	/// </summary>
	public class RepairOperationTypeQueryChartServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public RepairOperationTypeQueryChartServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Repair.RepairOperationTypeQueryChartService.ajax")
		{
		}
	}
}
