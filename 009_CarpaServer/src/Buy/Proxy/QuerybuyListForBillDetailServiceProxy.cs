/*
 * Points PageServiceProxy at CarpaServer.Buy.QuerybuyListForBillDetailService.ajax, keeping the
 * lowercase buy in that name. It has no other members.
 */
namespace CarpaServer.Buy.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class QuerybuyListForBillDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QuerybuyListForBillDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.QuerybuyListForBillDetailService.ajax") {
        }
    }
}
