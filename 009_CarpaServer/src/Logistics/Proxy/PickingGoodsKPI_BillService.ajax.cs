/*
 * Proxy that only binds the picking-bill KPI service path and declares no operations.
 */
using Carpa.Collections;

namespace CarpaServer.Logistics.Proxy {
	/// <summary>
	/// 领单及时率统计 PickingGoodsKPI_BillService WEB服务代理
	/// </summary>
	public class PickingGoodsKPI_BillServiceProxy : Carpa.Net.PageServiceProxy {
		
		public PickingGoodsKPI_BillServiceProxy() : base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_BillService.ajax") {
		}
	}
}
