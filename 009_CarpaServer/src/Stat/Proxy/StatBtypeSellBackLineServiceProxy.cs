/*
 * Binds a proxy to the StatBtypeSellBackLineService address and adds no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Stat.Proxy {
	/// <summary>
	/// 服务代理类：StatBtypeSellBackLineServiceProxy
	/// </summary>
	public class StatBtypeSellBackLineServiceProxy : Carpa.Net.PageServiceProxy {
		public StatBtypeSellBackLineServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatBtypeSellBackLineService.ajax") { }
	}
}
