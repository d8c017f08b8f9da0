/*
 * Binds a PageServiceProxy to the WorkingConditionSelectorService path; it declares no methods of
 * its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Common.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class WorkingConditionSelectorServiceProxy : PageServiceProxy {
        
        public WorkingConditionSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.WorkingConditionSelectorService.ajax") {
            }
    }
}
