/*
 * Constructor-only proxy binding PageServiceProxy to
 * CarpaServer.Stock.PanDian.PdCountService.ajax, with no calls.
 */
namespace CarpaServer.Stock.PanDian.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class PdCountServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PdCountServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.PanDian.PdCountService.ajax") {
        }
    }
}
