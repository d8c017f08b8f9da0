using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// VIPInputHandOutDeptService 的服务代理类
	/// </summary>
	public class VIPInputHandOutDeptServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造VIPInputHandOutDeptService服务的代理
		/// </summary>
		public VIPInputHandOutDeptServiceProxy() :base("CarpaServer/CarpaServer.Vip.VIPInputHandOutDeptService.ajax") {
		}
	}
}
