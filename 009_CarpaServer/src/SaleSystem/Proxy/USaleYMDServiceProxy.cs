/*
 * Constructor-only proxy for CarpaServer.SaleSystem.USaleYMDService.ajax. It declares no calls.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class USaleYMDServiceProxy : Carpa.Net.PageServiceProxy {
        
        public USaleYMDServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.USaleYMDService.ajax") {
        }
    }
}
