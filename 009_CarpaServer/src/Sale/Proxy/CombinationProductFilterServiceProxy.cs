/*
 * Binds a client proxy to the CombinationProductFilterService path; it declares no methods, so
 * callers use only what PageServiceProxy provides.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Sale.Proxy.CombinationProductFilterServiceProxy.
    /// </class>
    public class CombinationProductFilterServiceProxy : PageServiceProxy {

        public CombinationProductFilterServiceProxy() : base("CarpaServer/CarpaServer.Sale.CombinationProductFilterService.ajax") {
        }
    
    }
    
}
