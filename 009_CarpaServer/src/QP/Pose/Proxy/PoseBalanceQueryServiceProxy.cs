using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// PoseBalanceQueryServiceProxy 待结算查询[功能]
	/// </summary>
	public class PoseBalanceQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public PoseBalanceQueryServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Pose.PoseBalanceQueryService.ajax")
		{
		}
	}
}
