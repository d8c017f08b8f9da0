using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SalePlan.Proxy
{
	/// <summary>
	/// SalePlanDetailServiceProxy 零售计划达成情况
	/// </summary>
	public class SalePlanDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public SalePlanDetailServiceProxy() :
			base("CarpaServer/CarpaServer.SalePlan.SalePlanDetailService.ajax")
		{
		}
	}
}
