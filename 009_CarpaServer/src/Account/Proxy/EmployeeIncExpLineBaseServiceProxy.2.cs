/*
 * Binds a proxy to the EmployeeIncExpLineBaseService address and adds no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Account.Proxy {
	/// <summary>
	/// 服务代理类：EmployeeIncExpLineBaseServiceProxy
	/// </summary>
	public class EmployeeIncExpLineBaseServiceProxy : Carpa.Net.PageServiceProxy {
		public EmployeeIncExpLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeIncExpLineBaseService.ajax") { }
	}
}
