/*
 * Proxy that only binds the FactSerialDealInputService ajax path and adds no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Serial.Proxy {
    public class FactSerialDealInputServiceProxy : PageServiceProxy {

        public FactSerialDealInputServiceProxy()
            : base("CarpaServer/CarpaServer.Serial.FactSerialDealInputService.ajax") {
        }
    }
}
