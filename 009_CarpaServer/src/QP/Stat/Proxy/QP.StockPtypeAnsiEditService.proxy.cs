/*
 * Only binds PageServiceProxy to the CarpaServer.QP.Stat.StockPtypeAnsiEditService.ajax address
 * and declares no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
    public class StockPtypeAnsiEditServiceProxy : PageServiceProxy {
        public StockPtypeAnsiEditServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.StockPtypeAnsiEditService.ajax") {
        }
    }
}
