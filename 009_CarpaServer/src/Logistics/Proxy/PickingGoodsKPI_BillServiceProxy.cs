/*
 * Binds a PageServiceProxy to the PickingGoodsKPI_BillService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Logistics.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class PickingGoodsKPI_BillServiceProxy : PageServiceProxy {
        
        public PickingGoodsKPI_BillServiceProxy() : 
                base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_BillService.ajax") {
            }
    }
}
