/*
 * Declares a proxy with no calls of its own; its constructor only supplies one service path.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa.Net;
    
    
    public class SaleQueryDetailBaseServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SaleQueryDetailBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.Sale.SaleQueryDetailBaseService.ajax") {
        }
    }
}
