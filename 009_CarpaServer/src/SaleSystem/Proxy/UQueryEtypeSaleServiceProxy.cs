using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UQueryEtypeSaleService 的服务代理类
	/// </summary>
	public class UQueryEtypeSaleServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQueryEtypeSaleService服务的代理
		/// </summary>
		public UQueryEtypeSaleServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UQueryEtypeSaleService.ajax") {
		}
	}
}
