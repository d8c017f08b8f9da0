/*
 * Client-side proxy that binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.ShopExchange.Proxy {
    using Carpa.Net;
    
    
    public class EshopLoginToWebServiceProxy : PageServiceProxy {
        
        public EshopLoginToWebServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopLoginToWebService.ajax") {
        }
    }
}
