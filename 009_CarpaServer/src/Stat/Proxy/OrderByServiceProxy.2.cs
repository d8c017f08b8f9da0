/*
 * Passes its service address to the base proxy; no calls are declared.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy {
    public class OrderByServiceProxy : PageServiceProxy {

        public OrderByServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.OrderByService.ajax") {
        }

    }
}
