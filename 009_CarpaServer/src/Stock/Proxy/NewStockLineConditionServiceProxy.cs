/*
 * Client-side proxy that binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Net;
    
    
    public class NewStockLineConditionServiceProxy : PageServiceProxy {
        
        public NewStockLineConditionServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.NewStockLineConditionService.ajax") {
        }
    }
}
