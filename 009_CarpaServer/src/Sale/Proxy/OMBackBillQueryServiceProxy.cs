/*
 * Client-side proxy bound to one server endpoint path, with no remote calls declared.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa.Net;
    
    
    public class OMBackBillQueryServiceProxy : PageServiceProxy {
        
        public OMBackBillQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.Sale.OMBackBillQueryService.ajax") {
        }
    }
}
