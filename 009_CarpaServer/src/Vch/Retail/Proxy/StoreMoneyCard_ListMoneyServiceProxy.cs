using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.vch.Retail.Proxy
{
	/// <summary>
	/// StoreMoneyCard_ListMoneyService 的服务代理类
	/// </summary>
	public class StoreMoneyCard_ListMoneyServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造StoreMoneyCard_ListMoneyService服务的代理
		/// </summary>
		public StoreMoneyCard_ListMoneyServiceProxy() :base("CarpaServer/CarpaServer.vch.Retail.StoreMoneyCard_ListMoneyService.ajax") {
		}
	}
}
