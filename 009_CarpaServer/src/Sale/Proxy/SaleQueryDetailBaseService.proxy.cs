/*
 * Only binds PageServiceProxy to the CarpaServer.Sale.SaleQueryDetailBaseService.ajax address and
 * declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
    public class SaleQueryDetailBaseServiceProxy : PageServiceProxy {
        public SaleQueryDetailBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Sale.SaleQueryDetailBaseService.ajax") {
        }
    }
}
