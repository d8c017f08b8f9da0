/*
 * Binds a PageServiceProxy to the Ac_BalanceService path and declares no methods of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class Ac_BalanceServiceProxy : PageServiceProxy {
        
        public Ac_BalanceServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.Ac_BalanceService.ajax") {
            }
    }
}
