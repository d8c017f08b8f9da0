/*
 * Proxy that only binds the PtypeSaleOrderDayFXInputService ajax path and adds no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Sale.Proxy {
    public class PtypeSaleOrderDayFXInputServiceProxy : PageServiceProxy {

        public PtypeSaleOrderDayFXInputServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.PtypeSaleOrderDayFXInputService.ajax") {
        }
    }
}
