/*
 * Constructor-only proxy for CarpaServer.Service.AddProjectService.ajax. It declares no remote
 * calls.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class AddProjectServiceProxy : Carpa.Net.PageServiceProxy {
        
        public AddProjectServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.AddProjectService.ajax") {
        }
    }
}
