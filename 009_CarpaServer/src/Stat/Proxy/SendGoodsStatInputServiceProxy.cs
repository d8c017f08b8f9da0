/*
 * Binds a PageServiceProxy to the SendGoodsStatInputService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Stat.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class SendGoodsStatInputServiceProxy : PageServiceProxy {
        
        public SendGoodsStatInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Stat.SendGoodsStatInputService.ajax") {
            }
    }
}
