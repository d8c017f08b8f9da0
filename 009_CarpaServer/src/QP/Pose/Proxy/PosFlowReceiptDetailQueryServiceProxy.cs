using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
	/// <summary>
	/// PosFlowReceiptDetailQueryServiceProxy 已结算明细查询[功能]
	/// </summary>
	public class PosFlowReceiptDetailQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public PosFlowReceiptDetailQueryServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Pose.PosFlowReceiptDetailQueryService.ajax")
		{
		}
	}
}
