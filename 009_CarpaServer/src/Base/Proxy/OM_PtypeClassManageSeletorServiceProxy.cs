/*
 * Proxy that just passes its service address to PageServiceProxy; this part declares no remote
 * methods.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class OM_PtypeClassManageSeletorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public OM_PtypeClassManageSeletorServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.OM_PtypeClassManageSeletorService.ajax") {
        }
    }
}
