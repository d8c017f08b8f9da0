/*
 * Binds a PageServiceProxy to the loadedGoodsKPI_TreeService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Logistics.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class loadedGoodsKPI_TreeServiceProxy : PageServiceProxy {
        
        public loadedGoodsKPI_TreeServiceProxy() : 
                base("CarpaServer/CarpaServer.Logistics.loadedGoodsKPI_TreeService.ajax") {
            }
    }
}
