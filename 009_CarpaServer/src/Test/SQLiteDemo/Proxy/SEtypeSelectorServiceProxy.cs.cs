/*
 * Binds a proxy to the SEtypeSelectorService address and adds no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Test.SQLiteDemo.Proxy {
	/// <summary>
	/// 服务代理类：SEtypeSelectorServiceProxy
	/// </summary>
	public class SEtypeSelectorServiceProxy : Carpa.Net.PageServiceProxy {
		public SEtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SEtypeSelectorService.ajax") { }
	}
}
