using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// UQryVIPIntegralService 的服务代理类
	/// </summary>
	public class UQryVIPIntegralServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQryVIPIntegralService服务的代理
		/// </summary>
		public UQryVIPIntegralServiceProxy() :base("CarpaServer/CarpaServer.Vip.UQryVIPIntegralService.ajax") {
		}
	}
}
