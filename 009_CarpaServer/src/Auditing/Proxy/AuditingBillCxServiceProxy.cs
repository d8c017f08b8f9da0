/*
 * Client proxy bound to the AuditingBillCxService ajax path, adding no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Auditing.Proxy
{
	public class AuditingBillCxServiceProxy : PageServiceProxy
	{
		public AuditingBillCxServiceProxy():
			base("CarpaServer/CarpaServer.Auditing.AuditingBillCxService.ajax")
		{
		}
	}
}
