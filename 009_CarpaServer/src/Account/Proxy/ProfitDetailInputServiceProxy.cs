/*
 * Binds a PageServiceProxy to the ProfitDetailInputService path; it declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Account.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class ProfitDetailInputServiceProxy : PageServiceProxy {
        
        public ProfitDetailInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.ProfitDetailInputService.ajax") {
            }
    }
}
