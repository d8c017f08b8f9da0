/*
 * Client proxy bound to the AuditingBillHistoryService ajax endpoint; it declares no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy {
    public class AuditingBillHistoryServiceProxy : PageServiceProxy {
        public AuditingBillHistoryServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillHistoryService.ajax") {}

    }
}
