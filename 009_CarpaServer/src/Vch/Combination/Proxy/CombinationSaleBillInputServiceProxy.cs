/*
 * Client-side proxy that only binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Vch.Combination.Proxy {
    using Carpa.Net;
    
    
    public class CombinationSaleBillInputServiceProxy : PageServiceProxy {
        
        public CombinationSaleBillInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleBillInputService.ajax") {
        }
    }
}
