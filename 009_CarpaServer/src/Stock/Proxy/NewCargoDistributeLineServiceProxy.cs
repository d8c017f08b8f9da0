/*
 * Client-side proxy that binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Net;
    
    public class NewCargoDistributeLineServiceProxy : PageServiceProxy {
        
        public NewCargoDistributeLineServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.NewCargoDistributeLineService.ajax") {
        }
    }
}
