/*
 * Binds a PageServiceProxy to the PtypeItemBuyDetailService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Buy.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class PtypeItemBuyDetailServiceProxy : PageServiceProxy {
        
        public PtypeItemBuyDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.PtypeItemBuyDetailService.ajax") {
            }
    }
}
