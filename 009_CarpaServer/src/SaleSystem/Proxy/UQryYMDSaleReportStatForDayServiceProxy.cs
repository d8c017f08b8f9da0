/*
 * Constructor-only proxy pointing PageServiceProxy at
 * CarpaServer.SaleSystem.UQryYMDSaleReportStatForDayService.ajax. It declares no remote calls.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UQryYMDSaleReportStatForDayServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQryYMDSaleReportStatForDayServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQryYMDSaleReportStatForDayService.ajax") {
        }
    }
}
