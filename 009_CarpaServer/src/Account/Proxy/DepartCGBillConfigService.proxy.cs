/*
 * Client-side proxy that only binds PageServiceProxy to the
 * CarpaServer.Account.DepartCGBillConfigService.ajax address and adds no calls of its own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy {
    public class DepartCGBillConfigServiceProxy : PageServiceProxy {
        public DepartCGBillConfigServiceProxy()
			: base("CarpaServer/CarpaServer.Account.DepartCGBillConfigService.ajax") {
        }
    }
}
