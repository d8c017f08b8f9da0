using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// ShouldPorRListService 的服务代理类
	/// </summary>
	public class ShouldPorRListServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造ShouldPorRListService服务的代理
		/// </summary>
		public ShouldPorRListServiceProxy() :base("CarpaServer/CarpaServer.Account.ShouldPorRListService.ajax") {
		}
	}
}
