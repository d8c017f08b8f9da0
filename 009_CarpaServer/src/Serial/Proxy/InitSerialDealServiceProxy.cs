/*
 * Binds a PageServiceProxy to the InitSerialDealService path and declares no methods of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Serial.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class InitSerialDealServiceProxy : PageServiceProxy {
        
        public InitSerialDealServiceProxy() : 
                base("CarpaServer/CarpaServer.Serial.InitSerialDealService.ajax") {
            }
    }
}
