/*
 * Binds a PageServiceProxy to the ImportSaleBillService path and declares no methods, so callers
 * get only what PageServiceProxy itself offers.
 */
#pragma warning disable 1591

namespace CarpaServer.QP.Stat.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Data;
    using Carpa.Collections.Specialized;
    using Carpa.ComponentModel;
    using Carpa.Net;

    public class ImportSaleBillServiceProxy : PageServiceProxy {
        
        public ImportSaleBillServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Stat.ImportSaleBillService.ajax") {
            }
    }
}
