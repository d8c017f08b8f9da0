/*
 * Binds PageServiceProxy to the CarpaServer.Stock.PTypeJxqInputService.ajax address without
 * declaring any calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    public class PTypeJxqInputServiceProxy : PageServiceProxy {
        public PTypeJxqInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.PTypeJxqInputService.ajax") {
        }
    }
}
