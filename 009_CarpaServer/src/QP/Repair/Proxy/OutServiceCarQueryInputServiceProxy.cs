using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// OutServiceCarQueryInputServiceProxy 在修车明细表[功能]
	/// </summary>
	public class OutServiceCarQueryInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public OutServiceCarQueryInputServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Repair.OutServiceCarQueryInputService.ajax")
		{
		}
	}
}
