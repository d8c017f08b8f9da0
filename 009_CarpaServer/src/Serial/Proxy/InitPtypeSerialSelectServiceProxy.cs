/*
 * Binds a client proxy to the InitPtypeSerialSelectService path; it declares no methods, so
 * callers use only what PageServiceProxy provides.
 */
namespace CarpaServer.Serial.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    
    
    /// <summary>
    /// Proxy for CarpaServer.Serial.Proxy.InitPtypeSerialSelectServiceProxy.
    /// </class>
    public class InitPtypeSerialSelectServiceProxy : PageServiceProxy {
        
        public InitPtypeSerialSelectServiceProxy() : base("CarpaServer/CarpaServer.Serial.InitPtypeSerialSelectService.ajax") {
        }
    }
}
