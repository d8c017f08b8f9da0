/*
 * Client-side proxy for the CommissionReportQueryService page service, which passes that service's
 * ajax path to PageServiceProxy and adds no calls of its own.
 */
namespace CarpaServer.AdvancedCommission.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    
    /// <summary>
    /// Generated from service class
    /// "CarpaServer.AdvancedCommission.CommissionReportQueryService".
    /// </summary>
    public class CommissionReportQueryServiceProxy : PageServiceProxy {
        #region Construction
    
        /// <summary>
        /// The path is the server prefix followed by the service's full class name.
        /// </summary>
        public CommissionReportQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.AdvancedCommission.CommissionReportQueryService.ajax") {
        }
        
        #endregion
    }
}
