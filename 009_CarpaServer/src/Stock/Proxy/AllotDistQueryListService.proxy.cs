/*
 * Only binds PageServiceProxy to the CarpaServer.Stock.AllotDistQueryListService.ajax address and
 * declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    public class AllotDistQueryListServiceProxy : PageServiceProxy {
        public AllotDistQueryListServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.AllotDistQueryListService.ajax") {
        }
    }
}
