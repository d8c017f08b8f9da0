using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// QpVipCardTypeChangeQueryServiceProxy 卡类型变动查询 ProxyAjax
	/// </summary>
	public class QpVipCardTypeChangeQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public QpVipCardTypeChangeQueryServiceProxy() :
			base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardTypeChangeQueryService.ajax")
		{
		}
	}
}
