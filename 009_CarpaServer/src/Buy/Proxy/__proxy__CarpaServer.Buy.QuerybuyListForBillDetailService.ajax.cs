namespace CarpaServer.Buy.Proxy {
    using Carpa.DataAccess;
    using Carpa.Net;
    using Carpa.Runtime;
    using Carpa.Collections;
    
    
    /// <summary>
    /// Proxy that only binds the service path.
    /// </summary>
    public class QuerybuyListForBillDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QuerybuyListForBillDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.QuerybuyListForBillDetailService.ajax") {
        }
    }
}
