/*
 * Proxy bound to the AuditingUtilsService endpoint path; it adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using Carpa.CoreFX;

namespace CarpaServer.Auditing.Proxy {
public class AuditingUtilsServiceProxy : PageServiceProxy
{
	public AuditingUtilsServiceProxy()
		: base("CarpaServer/CarpaServer.Auditing.AuditingUtilsService.ajax")
	{
	}
}
}
