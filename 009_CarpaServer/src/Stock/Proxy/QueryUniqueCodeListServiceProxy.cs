/*
 * Constructor-only proxy binding PageServiceProxy to
 * CarpaServer.Stock.QueryUniqueCodeListService.ajax, with no calls.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class QueryUniqueCodeListServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QueryUniqueCodeListServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.QueryUniqueCodeListService.ajax") {
        }
    }
}
