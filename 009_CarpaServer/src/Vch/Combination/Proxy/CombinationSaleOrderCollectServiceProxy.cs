/*
 * Client-side proxy that only binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Vch.Combination.Proxy {
    using Carpa.Net;
    
    public class CombinationSaleOrderCollectServiceProxy : PageServiceProxy {
        
        public CombinationSaleOrderCollectServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderCollectService.ajax") {
        }
    }
}
