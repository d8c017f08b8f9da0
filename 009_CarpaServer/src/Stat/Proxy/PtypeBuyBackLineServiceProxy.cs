/*
 * Binds a proxy to the PtypeBuyBackLineService address and adds no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Stat.Proxy {
	/// <summary>
	/// 服务代理类：PtypeBuyBackLineServiceProxy
	/// </summary>
	public class PtypeBuyBackLineServiceProxy : Carpa.Net.PageServiceProxy {
		public PtypeBuyBackLineServiceProxy() : base("CarpaServer/CarpaServer.Stat.PtypeBuyBackLineService.ajax") { }
	}
}
