/*
 * Binds PageServiceProxy to the CarpaServer.Common.SearchExpOrComSingleService.ajax address and
 * declares no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class SearchExpOrComSingleServiceProxy : PageServiceProxy {
        public SearchExpOrComSingleServiceProxy()
			: base("CarpaServer/CarpaServer.Common.SearchExpOrComSingleService.ajax") {
        }
    }
}
