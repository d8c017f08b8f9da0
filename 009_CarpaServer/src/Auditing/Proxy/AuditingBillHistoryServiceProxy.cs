/*
 * Proxy class whose only setup is passing the auditing bill-history ajax path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
public class AuditingBillHistoryServiceProxy : PageServiceProxy
{
	public AuditingBillHistoryServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillHistoryService.ajax")
	{
		
	}
}
}
