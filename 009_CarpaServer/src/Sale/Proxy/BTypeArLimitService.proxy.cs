/*
 * Binds PageServiceProxy to the CarpaServer.Sale.BTypeArLimitService.ajax address and declares no
 * remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
    public class BTypeArLimitServiceProxy : PageServiceProxy {
        public BTypeArLimitServiceProxy()
			: base("CarpaServer/CarpaServer.Sale.BTypeArLimitService.ajax") {
        }
    }
}
