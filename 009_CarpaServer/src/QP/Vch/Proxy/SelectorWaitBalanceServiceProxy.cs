using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// SelectorWaitBalanceServiceProxy 待结算查询[功能]
	/// </summary>
	public class SelectorWaitBalanceServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public SelectorWaitBalanceServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Vch.SelectorWaitBalanceService.ajax")
		{
		}
	}
}
