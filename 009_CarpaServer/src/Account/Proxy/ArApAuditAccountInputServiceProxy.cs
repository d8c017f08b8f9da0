/*
 * Binds a PageServiceProxy to the ArApAuditAccountInputService path and declares no methods, so
 * callers get only what PageServiceProxy itself offers.
 */
#pragma warning disable 1591

namespace CarpaServer.Account.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Data;
    using Carpa.Collections.Specialized;
    using Carpa.ComponentModel;
    using Carpa.Net;

    public class ArApAuditAccountInputServiceProxy : PageServiceProxy {
        
        public ArApAuditAccountInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.ArApAuditAccountInputService.ajax") {
            }
    }
}
