/*
 * Constructor-only proxy binding PageServiceProxy to CarpaServer.Service.DelayWarnSetService.ajax,
 * with no calls.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class DelayWarnSetServiceProxy : Carpa.Net.PageServiceProxy {
        
        public DelayWarnSetServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.DelayWarnSetService.ajax") {
        }
    }
}
