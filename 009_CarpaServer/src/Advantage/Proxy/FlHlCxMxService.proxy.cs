/*
 * Binds PageServiceProxy to the CarpaServer.Advantage.FlHlCxMxService.ajax address and declares no
 * remote calls of its own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Advantage.Proxy {
    public class FlHlCxMxServiceProxy : PageServiceProxy {
        public FlHlCxMxServiceProxy()
			: base("CarpaServer/CarpaServer.Advantage.FlHlCxMxService.ajax") {
        }
    }
}
