/*
 * Constructor-only proxy that binds PageServiceProxy to
 * CarpaServer.BillCenter.QueryOrderPTotalListForCharForPictureService.ajax. It declares no service
 * methods.
 */
namespace CarpaServer.BillCenter.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class QueryOrderPTotalListForCharForPictureServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QueryOrderPTotalListForCharForPictureServiceProxy() : 
                base("CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalListForCharForPictureService.ajax") {
        }
    }
}
