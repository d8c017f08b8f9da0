namespace CarpaServer.Buy.Proxy {
    using Carpa.DataAccess;
    using Carpa.Net;
    using Carpa.Runtime;
    using Carpa.Collections;
    
    
    /// <summary>
    /// Proxy that only binds the service path.
    /// </summary>
    public class MixPriceServiceProxy : Carpa.Net.PageServiceProxy {
        
        public MixPriceServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.MixPriceService.ajax") {
        }
    }
}
