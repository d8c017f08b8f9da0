namespace CarpaServer.Auditing.Proxy
{
	/// <summary>
	/// 审核常用功能服务代理类.
	/// </summary>
	public class AuditingUtilsServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 初始化 <see cref="AuditingUtilsServiceProxy"/> 类的新实例.
		/// </summary>
		public AuditingUtilsServiceProxy()
			: base("CarpaServer/CarpaServer.Auditing.AuditingUtilsService.ajax")
		{}
	}
}
