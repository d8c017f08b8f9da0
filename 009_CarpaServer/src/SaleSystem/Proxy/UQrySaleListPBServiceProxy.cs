/*
 * Binds PageServiceProxy to CarpaServer.SaleSystem.UQrySaleListPBService.ajax. It declares no
 * methods of its own.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UQrySaleListPBServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQrySaleListPBServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListPBService.ajax") {
        }
    }
}
