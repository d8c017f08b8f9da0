/*
 * Client proxy that only points PageServiceProxy at
 * CarpaServer.Auditing.AuditingBillCxDetailService.ajax and declares no calls of its own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy {
    public class AuditingBillCxDetailServiceProxy : PageServiceProxy {
        public AuditingBillCxDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Auditing.AuditingBillCxDetailService.ajax") {
        }
    }
}
