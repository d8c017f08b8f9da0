/*
 * Binds a PageServiceProxy to the BatchReviseBtypeLineService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class BatchReviseBtypeLineServiceProxy : PageServiceProxy {
        
        public BatchReviseBtypeLineServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.BatchReviseBtypeLineService.ajax") {
            }
    }
}
