/*
 * Points a page service proxy at the AuditingBillPlateInputService ajax path and adds no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
    public class AuditingBillPlateInputServiceProxy : Carpa.Net.PageServiceProxy
    {
		public AuditingBillPlateInputServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillPlateInputService.ajax") { }
		
    }
}
