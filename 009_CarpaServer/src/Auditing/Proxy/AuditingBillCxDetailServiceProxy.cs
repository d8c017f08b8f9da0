using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class AuditingBillCxDetailServiceProxy : PageServiceProxy
	{
		public AuditingBillCxDetailServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillCxDetailService.ajax") { }
	} // End of class AuditingBillCxDetailServiceProxy
} // End of namespace CarpaServer.Auditing.Proxy
