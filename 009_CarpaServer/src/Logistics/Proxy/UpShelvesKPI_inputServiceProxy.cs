/*
 * Binds a PageServiceProxy to the UpShelvesKPI_inputService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Logistics.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class UpShelvesKPI_inputServiceProxy : PageServiceProxy {
        
        public UpShelvesKPI_inputServiceProxy() : 
                base("CarpaServer/CarpaServer.Logistics.UpShelvesKPI_inputService.ajax") {
            }
    }
}
