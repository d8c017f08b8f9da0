/*
 * Binds a PageServiceProxy to the FixedAssetsInitVerifyNonAcService path; it declares no methods
 * of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Service.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class FixedAssetsInitVerifyNonAcServiceProxy : PageServiceProxy {
        
        public FixedAssetsInitVerifyNonAcServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.FixedAssetsInitVerifyNonAcService.ajax") {
            }
    }
}
