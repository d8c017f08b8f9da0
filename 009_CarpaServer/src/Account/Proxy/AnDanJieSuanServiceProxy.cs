using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// AnDanJieSuanService 的服务代理类
	/// </summary>
	public class AnDanJieSuanServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造AnDanJieSuanService服务的代理
		/// </summary>
		public AnDanJieSuanServiceProxy() :base("CarpaServer/CarpaServer.Account.AnDanJieSuanService.ajax") {
		}
	}
}
