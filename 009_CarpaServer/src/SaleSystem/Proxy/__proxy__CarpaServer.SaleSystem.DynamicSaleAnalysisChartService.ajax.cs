namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.DataAccess;
    using Carpa.Net;
    using Carpa.Runtime;
    using Carpa.Collections;
    
    
    /// <summary>
    /// Proxy that only binds the service path.
    /// </summary>
    public class DynamicSaleAnalysisChartServiceProxy : Carpa.Net.PageServiceProxy {
        
        public DynamicSaleAnalysisChartServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.DynamicSaleAnalysisChartService.ajax") {
        }
    }
}
