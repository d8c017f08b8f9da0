/*
 * Client-side proxy bound to one server endpoint path, with no remote calls declared.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Net;
    
    
    public class SMSShowParamsServiceProxy : PageServiceProxy {
        
        public SMSShowParamsServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.SMSShowParamsService.ajax") {
        }
    }
}
