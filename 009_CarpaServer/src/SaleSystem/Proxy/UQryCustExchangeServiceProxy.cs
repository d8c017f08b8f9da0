using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UQryCustExchangeService 的服务代理类
	/// </summary>
	public class UQryCustExchangeServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQryCustExchangeService服务的代理
		/// </summary>
		public UQryCustExchangeServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UQryCustExchangeService.ajax") {
		}
	}
}
