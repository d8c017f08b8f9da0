using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
	/// <summary>
	/// BuyRequestStateQueryServiceProxy 采购需求完成状态查询 ProxyAjax
	/// </summary>
	public class BuyRequestStateQueryServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public BuyRequestStateQueryServiceProxy() :
			base("CarpaServer/CarpaServer.Buy.BuyRequestStateQueryService.ajax")
		{
		}
	}
}
