/*
 * Declares a proxy with no methods; its constructor only fixes the service path.
 */
namespace CarpaServer.NewOA.Proxy {
    using Carpa.Net;
    
    
    public class ListTemplateServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ListTemplateServiceProxy() : 
                base("CarpaServer/CarpaServer.NewOA.ListTemplateService.ajax") {
        }
    }
}
