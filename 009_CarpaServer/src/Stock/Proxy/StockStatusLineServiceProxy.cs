/*
 * Passes the StockStatusLineService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class StockStatusLineServiceProxy : PageServiceProxy {
        public StockStatusLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockStatusLineService.ajax") {
        }
    }
}
