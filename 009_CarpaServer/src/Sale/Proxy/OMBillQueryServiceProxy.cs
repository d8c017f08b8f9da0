/*
 * Client-side proxy bound to one server endpoint path, with no remote calls declared.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa.Net;
    
    
    public class OMBillQueryServiceProxy : PageServiceProxy {
        
        public OMBillQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.Sale.OMBillQueryService.ajax") {
        }
    }
}
