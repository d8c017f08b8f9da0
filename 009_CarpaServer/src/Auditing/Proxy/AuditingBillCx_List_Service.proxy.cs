/*
 * Binds PageServiceProxy to the CarpaServer.Auditing.AuditingBillCxInputService.ajax address and
 * declares no remote methods.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy {
    public class AuditingBillCxInputServiceProxy : PageServiceProxy {
        public AuditingBillCxInputServiceProxy()
			: base("CarpaServer/CarpaServer.Auditing.AuditingBillCxInputService.ajax") {
        }
    }
}
