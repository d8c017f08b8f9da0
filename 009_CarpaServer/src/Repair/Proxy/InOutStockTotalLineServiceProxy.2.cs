/*
 * Declares a proxy with no calls of its own; its constructor only supplies one service path.
 */
namespace CarpaServer.Repair.Proxy {
    using Carpa.Net;
    
    
    public class InOutStockTotalLineServiceProxy : Carpa.Net.PageServiceProxy {
        
        public InOutStockTotalLineServiceProxy() : 
                base("CarpaServer/CarpaServer.Repair.InOutStockTotalLineService.ajax") {
        }
    }
}
