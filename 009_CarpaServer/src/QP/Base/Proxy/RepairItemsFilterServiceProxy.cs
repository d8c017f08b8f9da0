/*
 * Binds the proxy to its service address and adds no methods beyond those it inherits.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy {
    public class RepairItemsFilterServiceProxy : PageServiceProxy {

        public RepairItemsFilterServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RepairItemsFilterService.ajax") {
        }

    }
}
