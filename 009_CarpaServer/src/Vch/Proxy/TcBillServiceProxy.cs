/*
 * Binds GoodsBillServiceProxy to the TcBillService path and declares no members of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.Vch.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class TcBillServiceProxy : GoodsBillServiceProxy {
        
        public TcBillServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.TcBillService.ajax") {
            }
    }
}
