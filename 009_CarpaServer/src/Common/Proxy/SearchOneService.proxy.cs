/*
 * Binds PageServiceProxy to the CarpaServer.Common.SearchOneService.ajax address without declaring
 * any calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class SearchOneServiceProxy : PageServiceProxy {
        public SearchOneServiceProxy()
			: base("CarpaServer/CarpaServer.Common.SearchOneService.ajax") {
        }
    }
}
