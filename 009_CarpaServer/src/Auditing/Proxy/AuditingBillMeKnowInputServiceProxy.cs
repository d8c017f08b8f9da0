/*
 * Passes the AuditingBillMeKnowInputService ajax path to PageServiceProxy and adds no operations
 * of its own.
 */
namespace CarpaServer.Auditing.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AuditingBillMeKnowInputServiceProxy : PageServiceProxy {
        public AuditingBillMeKnowInputServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillMeKnowInputService.ajax") {
        }
    }
}
