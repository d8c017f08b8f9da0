/*
 * Binds a PageServiceProxy to the ImportProduceModelService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.QP.Stat.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class ImportProduceModelServiceProxy : PageServiceProxy {
        
        public ImportProduceModelServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Stat.ImportProduceModelService.ajax") {
            }
    }
}
