/*
 * Constructor-only proxy binding PageServiceProxy to
 * CarpaServer.SaleSystem.URetailReceiverReportService.ajax, with no calls.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class URetailReceiverReportServiceProxy : Carpa.Net.PageServiceProxy {
        
        public URetailReceiverReportServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.URetailReceiverReportService.ajax") {
        }
    }
}
