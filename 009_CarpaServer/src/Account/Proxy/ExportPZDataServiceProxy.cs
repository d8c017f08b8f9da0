/*
 * Binds a PageServiceProxy to the ExportPZDataService.ajax address under CarpaServer.Account and
 * declares no calls of its own.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class ExportPZDataServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ExportPZDataServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.ExportPZDataService.ajax") {
        }
    }
}
