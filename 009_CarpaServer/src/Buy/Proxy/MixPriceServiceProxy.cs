/*
 * Constructor-only proxy pointing PageServiceProxy at CarpaServer.Buy.MixPriceService.ajax. It
 * declares no calls.
 */
namespace CarpaServer.Buy.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class MixPriceServiceProxy : Carpa.Net.PageServiceProxy {
        
        public MixPriceServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.MixPriceService.ajax") {
        }
    }
}
