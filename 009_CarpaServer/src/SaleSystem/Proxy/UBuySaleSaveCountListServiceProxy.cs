using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UBuySaleSaveCountListService 的服务代理类
	/// </summary>
	public class UBuySaleSaveCountListServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UBuySaleSaveCountListService服务的代理
		/// </summary>
		public UBuySaleSaveCountListServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UBuySaleSaveCountListService.ajax") {
		}
	}
}
