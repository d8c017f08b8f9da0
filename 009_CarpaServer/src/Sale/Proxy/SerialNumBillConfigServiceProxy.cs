/*
 * Binds a client proxy to the SerialNumBillConfigService path; it declares no methods, so callers
 * use only what PageServiceProxy provides.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Sale.Proxy.SerialNumBillConfigServiceProxy.
    /// </class>
    public class SerialNumBillConfigServiceProxy : PageServiceProxy {

        public SerialNumBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Sale.SerialNumBillConfigService.ajax") {
        }
    
    }
    
}
