using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// UMonthCharAService 的服务代理类
	/// </summary>
	public class UMonthCharAServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UMonthCharAService服务的代理
		/// </summary>
		public UMonthCharAServiceProxy() :base("CarpaServer/CarpaServer.Account.UMonthCharAService.ajax") {
		}
	}
}
