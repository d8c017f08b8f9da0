/*
 * Binds a PageServiceProxy to the PosMonthEndConfigService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Pos.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class PosMonthEndConfigServiceProxy : PageServiceProxy {
        
        public PosMonthEndConfigServiceProxy() : 
                base("CarpaServer/CarpaServer.Pos.PosMonthEndConfigService.ajax") {
            }
    }
}
