using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UQueryBtypeSaleForDetailService 的服务代理类
	/// </summary>
	public class UQueryBtypeSaleForDetailServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQueryBtypeSaleForDetailService服务的代理
		/// </summary>
		public UQueryBtypeSaleForDetailServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UQueryBtypeSaleForDetailService.ajax") {
		}
	}
}
