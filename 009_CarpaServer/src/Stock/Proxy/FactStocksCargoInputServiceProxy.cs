/*
 * Binds a client proxy to the FactStocksCargoInputService path; it adds no calls, so callers use
 * only what PageServiceProxy provides.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Stock.Proxy.FactStocksCargoInputServiceProxy.
    /// </class>
    public class FactStocksCargoInputServiceProxy : PageServiceProxy {

        public FactStocksCargoInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksCargoInputService.ajax") {
        }
    
    }
    
}
