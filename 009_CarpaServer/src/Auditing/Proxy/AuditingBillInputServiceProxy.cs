/*
 * Passes the AuditingBillInputService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Auditing.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AuditingBillInputServiceProxy : PageServiceProxy {
        public AuditingBillInputServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillInputService.ajax") {
        }
    }
}
