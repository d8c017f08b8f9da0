/*
 * Binds a PageServiceProxy to the VoucherTypeSelectorService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Common.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class VoucherTypeSelectorServiceProxy : PageServiceProxy {
        
        public VoucherTypeSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.VoucherTypeSelectorService.ajax") {
            }
    }
}
