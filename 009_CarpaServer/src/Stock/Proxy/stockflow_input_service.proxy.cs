/*
 * Binds PageServiceProxy to the CarpaServer.Stock.StockFlowInputService.ajax address and declares
 * no remote calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
    public class StockFlowInputServiceProxy : PageServiceProxy {
        public StockFlowInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockFlowInputService.ajax") {
        }
    }
}
