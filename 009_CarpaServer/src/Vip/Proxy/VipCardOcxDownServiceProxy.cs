using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// VipCardOcxDownService 的服务代理类
	/// </summary>
	public class VipCardOcxDownServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造VipCardOcxDownService服务的代理
		/// </summary>
		public VipCardOcxDownServiceProxy() :base("CarpaServer/CarpaServer.Vip.VipCardOcxDownService.ajax") {
		}
	}
}
