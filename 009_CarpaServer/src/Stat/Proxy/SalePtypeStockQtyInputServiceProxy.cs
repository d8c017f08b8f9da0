/*
 * Declares no calls of its own and only binds PageServiceProxy to this service address.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
    public class SalePtypeStockQtyInputServiceProxy : PageServiceProxy {
        public SalePtypeStockQtyInputServiceProxy():base("CarpaServer/CarpaServer.Stat.SalePtypeStockQtyInputService.ajax"){}
    }
}
