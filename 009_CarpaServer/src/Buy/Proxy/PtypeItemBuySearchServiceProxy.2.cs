/*
 * Proxy carrying only the goods-item buy search service path; it declares no calls of its own.
 */
namespace CarpaServer.Buy.Proxy {
    
    
    public class PtypeItemBuySearchServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PtypeItemBuySearchServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.PtypeItemBuySearchService.ajax") {
        }
    }
}
