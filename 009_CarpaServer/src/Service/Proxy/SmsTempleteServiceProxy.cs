using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// SmsTempleteService 的服务代理类
	/// </summary>
	public class SmsTempleteServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SmsTempleteService服务的代理
		/// </summary>
		public SmsTempleteServiceProxy() :base("CarpaServer/CarpaServer.Service.SmsTempleteService.ajax") {
		}
	}
}
