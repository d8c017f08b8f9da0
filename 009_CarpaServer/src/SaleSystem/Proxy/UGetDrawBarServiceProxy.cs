using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UGetDrawBarService 的服务代理类
	/// </summary>
	public class UGetDrawBarServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UGetDrawBarService服务的代理
		/// </summary>
		public UGetDrawBarServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UGetDrawBarService.ajax") {
		}
	}
}
