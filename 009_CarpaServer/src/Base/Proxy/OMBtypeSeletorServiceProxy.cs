/*
 * Proxy bound only to its service address; this part declares no calls of its own.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class OMBtypeSeletorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public OMBtypeSeletorServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.OMBtypeSeletorService.ajax") {
        }
    }
}
