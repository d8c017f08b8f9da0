/*
 * Binds a PageServiceProxy to the ImportTemplateService path and declares no methods of its own.
 */
#pragma warning disable 1591

namespace CarpaServer.ImportOCX.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class ImportTemplateServiceProxy : PageServiceProxy {
        
        public ImportTemplateServiceProxy() : 
                base("CarpaServer/CarpaServer.ImportOCX.ImportTemplateService.ajax") {
            }
    }
}
