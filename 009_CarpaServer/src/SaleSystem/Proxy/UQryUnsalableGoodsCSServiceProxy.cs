using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// UQryUnsalableGoodsCSService 的服务代理类
	/// </summary>
	public class UQryUnsalableGoodsCSServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UQryUnsalableGoodsCSService服务的代理
		/// </summary>
		public UQryUnsalableGoodsCSServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UQryUnsalableGoodsCSService.ajax") {
		}
	}
}
