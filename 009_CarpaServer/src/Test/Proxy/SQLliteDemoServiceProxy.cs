/*
 * Binds a proxy to the SQLliteDemoService address and adds no calls beyond what PageServiceProxy
 * provides.
 */
namespace CarpaServer.Test.Proxy {
	/// <summary>
	/// 服务代理类：SQLliteDemoServiceProxy
	/// </summary>
	public class SQLliteDemoServiceProxy : Carpa.Net.PageServiceProxy {
		public SQLliteDemoServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLliteDemoService.ajax") { }
	}
}
