using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// SuccorBillQueryServiceProxy 救车单查询[功能]
	/// </summary>
	public class SuccorBillQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public SuccorBillQueryServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Stat.SuccorBillQueryService.ajax")
		{
		}
	}
}
