/*
 * Proxy that only fixes its ajax service address; this part adds no remote calls.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class OMCodeSeletorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public OMCodeSeletorServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.OMCodeSeletorService.ajax") {
        }
    }
}
