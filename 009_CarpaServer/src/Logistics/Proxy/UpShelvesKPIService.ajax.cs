/*
 * Proxy holding just the shelving KPI service path, with no methods of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Logistics.Proxy {
	/// <summary>
	/// 上架及时率统计 UpShelvesKPIService WEB服务代理
	/// </summary>
	public class UpShelvesKPIServiceProxy : Carpa.Net.PageServiceProxy {
		
		public UpShelvesKPIServiceProxy() : base("CarpaServer/CarpaServer.Logistics.UpShelvesKPIService.ajax") {
		}
	}
}
