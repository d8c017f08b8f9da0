/*
 * Binds a PageServiceProxy to the AccountingAssistSetDefaultService path; it declares no methods
 * of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Service.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class AccountingAssistSetDefaultServiceProxy : PageServiceProxy {
        
        public AccountingAssistSetDefaultServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.AccountingAssistSetDefaultService.ajax") {
            }
    }
}
