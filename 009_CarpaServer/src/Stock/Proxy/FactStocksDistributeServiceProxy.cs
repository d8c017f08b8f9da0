/*
 * Client-side proxy that binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Net;
    
    
    public class FactStocksDistributeServiceProxy : PageServiceProxy {
        
        public FactStocksDistributeServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.FactStocksDistributeService.ajax") {
        }
    }
}
