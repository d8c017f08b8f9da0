/*
 * Constructor-only proxy whose base address is the QtySelectorPageDemoService.ajax path under
 * CarpaServer.Demo.
 */
namespace CarpaServer.Demo.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class QtySelectorPageDemoServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QtySelectorPageDemoServiceProxy() : 
                base("CarpaServer/CarpaServer.Demo.QtySelectorPageDemoService.ajax") {
        }
    }
}
