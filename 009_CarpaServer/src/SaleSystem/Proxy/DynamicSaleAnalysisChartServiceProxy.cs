/*
 * Constructor-only proxy binding PageServiceProxy to
 * CarpaServer.SaleSystem.DynamicSaleAnalysisChartService.ajax. It adds no remote calls.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class DynamicSaleAnalysisChartServiceProxy : Carpa.Net.PageServiceProxy {
        
        public DynamicSaleAnalysisChartServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.DynamicSaleAnalysisChartService.ajax") {
        }
    }
}
