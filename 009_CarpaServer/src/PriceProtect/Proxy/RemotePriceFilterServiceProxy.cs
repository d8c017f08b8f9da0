/*
 * Adds no calls of its own; it only binds the base page proxy to one service address.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy {
    public class RemotePriceFilterServiceProxy : PageServiceProxy {
        public RemotePriceFilterServiceProxy():base("CarpaServer/CarpaServer.PriceProtect.RemotePriceFilterService.ajax"){}
    }
}
