using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UPUnSaleQryForLineService 的服务代理类
	/// </summary>
	public class UPUnSaleQryForLineServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UPUnSaleQryForLineService服务的代理
		/// </summary>
		public UPUnSaleQryForLineServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UPUnSaleQryForLineService.ajax") {
		}
	}
}
