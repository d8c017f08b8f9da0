/*
 * Binds a client proxy to the BTypeSaleOrderDistributingInputService path and adds no calls of its
 * own, so every request uses what PageServiceProxy already offers.
 */
namespace CarpaServer.Sale.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Sale.Proxy.BTypeSaleOrderDistributingInputServiceProxy.
    /// </class>
    public class BTypeSaleOrderDistributingInputServiceProxy : PageServiceProxy {

        public BTypeSaleOrderDistributingInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.BTypeSaleOrderDistributingInputService.ajax") {
        }
    
    }
    
}
