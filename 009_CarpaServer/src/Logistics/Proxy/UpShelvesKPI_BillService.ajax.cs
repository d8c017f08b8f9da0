/*
 * Proxy that only binds the shelving bill KPI service path and declares no operations.
 */
using Carpa.Collections;

namespace CarpaServer.Logistics.Proxy {
	/// <summary>
	/// 上架及时率统计 UpShelvesKPI_BillService WEB服务代理
	/// </summary>
	public class UpShelvesKPI_BillServiceProxy : Carpa.Net.PageServiceProxy {
		
		public UpShelvesKPI_BillServiceProxy() : base("CarpaServer/CarpaServer.Logistics.UpShelvesKPI_BillService.ajax") {
		}
	}
}
