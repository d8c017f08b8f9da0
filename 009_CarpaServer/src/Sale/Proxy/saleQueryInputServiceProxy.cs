/*
 * Binds its service address through the base constructor and adds no methods.
 */
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
    public class saleQueryInputServiceProxy : PageServiceProxy {

        public saleQueryInputServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.saleQueryInputService.ajax") {
        }

    }
}
