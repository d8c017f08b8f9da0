using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UQueryBtypeSaleListService 的服务代理类
	/// </summary>
	public class UQueryBtypeSaleListServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQueryBtypeSaleListService服务的代理
		/// </summary>
		public UQueryBtypeSaleListServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UQueryBtypeSaleListService.ajax") {
		}
	}
}
