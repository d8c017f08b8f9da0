/*
 * Binds a proxy to the AuditingBillCxInputService address and adds no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Auditing.Proxy {
	/// <summary>
	/// 服务代理类：AuditingBillCxInputServiceProxy
	/// </summary>
	public class AuditingBillCxInputServiceProxy : Carpa.Net.PageServiceProxy {
		public AuditingBillCxInputServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillCxInputService.ajax") { }
	}
}
